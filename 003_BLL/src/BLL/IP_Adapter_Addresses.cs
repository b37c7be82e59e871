using System;
using System.Runtime.InteropServices;

namespace BLL
{
    /// <summary>
    /// The head of Windows' IP_ADAPTER_ADDRESSES record (Iphlpapi GetAdaptersAddresses), as far
    /// as the system report reads it. A class, so Marshal.PtrToStructure can refill one instance.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class IP_Adapter_Addresses
    {
        public uint Length;
        public uint IfIndex;
        public IntPtr Next;
        public IntPtr AdapterName;
        public IntPtr FirstUnicastAddress;
        public IntPtr FirstAnycastAddress;
        public IntPtr FirstMulticastAddress;
        public IntPtr FirstDnsServerAddress;
        public IntPtr DnsSuffix;
        public IntPtr Description;
        public IntPtr FriendlyName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PhysicalAddress;
        public uint PhysicalAddressLength;
        public uint Flags;
        public uint Mtu;
        public uint IfType;
        public uint OperStatus;
    }
}
