/*
 * XPO persistent record that ties a device-side id string, a Guid and an integer type to one
 * MobileDevice through a named association.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using BLL;
using PimeroMobile;
using DevExpress.Xpo.DB;
using DAL;

namespace PimeroMobile
{
  public class MobileItem : XPObject
  {
      /// <summary>
      /// XPO pairs this end with the collection on MobileDevice by the shared association name, so
      /// both names must match.
      /// </summary>
      [DevExpress.Xpo.Association("MobileDevice_MobileItems", typeof(MobileDevice))]
      public MobileDevice MobileDevice;
      private string deviceId;
      public string DeviceId
      {
          get
          {
              return deviceId;
          }
          set
          {
              if (value == deviceId)
                  return;
              // The early return above skips SetPropertyValue for an unchanged value, so no change
              // notification is raised.
              SetPropertyValue("DeviceId", ref deviceId, value);
          }
      }

      private Guid pimeroId;
      public Guid PimeroId
      {
          get { return pimeroId; }
          set 
          { 
              if(value == pimeroId)
                  return;
              SetPropertyValue("PimeroId", ref pimeroId, value);   
          }
      }

      private int appointmentType;
      public int AppointmentType
      {
          get { return appointmentType; }
          set 
          {
              if (value == appointmentType)
                  return;
              SetPropertyValue("AppointmentType", ref appointmentType, value);
          }
      }
      
      
      /// <summary>
      /// XPO uses this constructor to create and load objects within a session.
      /// </summary>
      public MobileItem(Session session) : base(session) { }
  }
}
