/*
 * Pairs a display name with an optional User; the identifier is read through from that User, and
 * the text form is the name.
 */
using System;
using DevExpress.Xpo;
using System.Windows.Forms;
using BLL;

namespace BLL
{
	public class UserInfo
	{
		Guid oid;
		string fullName;

		/// <summary>
		/// Gives Guid.Empty while no User is attached.
		/// </summary>
		public Guid OID
		{
			get
			{
				if (user != null)
					return user.OID;
				else
					return Guid.Empty;
			}
		}
		public string FullName
		{
			get { return fullName; }
			set
			{
				if (value == fullName)
					return;

				fullName = value;
			}
		}

		public User user;
		public User User
		{
			get { return user; }
			set
			{
				if (value == user)
					return;

				user = value;
			}
		}

		public override string ToString()
		{
			return FullName;
		}
	}
}
