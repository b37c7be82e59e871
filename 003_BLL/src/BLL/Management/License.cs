/*
 * Holds licence data decoded from a registration key and answers validity and display questions
 * from it. The key constructor decodes the key, splits it into six fields and fills the
 * properties; on failure it traces the error and leaves the remaining properties at their
 * defaults. The parameterless constructor leaves all properties for the caller to set. Flat-rate
 * variants report a fixed user count, and IsValidFor accepts only trials with days left or one
 * particular variant.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace BLL.Management
{
	public class License : object
	{
        public enum LicenseTypes { Unknown, UserLicense, FlatRate }

		public License()
		{
		}

		/// <summary>
		/// After splitting on "|°|" the fields are, in order: purchase date, product variant,
		/// purchase id, registration name, user count and the UpdateteableUntil date. A key that
		/// yields fewer than six parts leaves every property at its default; with the split limited
		/// to 6, any extra separators stay inside the last field.
		/// </summary>
		public License(string cryptedKey)
		{
			try
			{
				Trace.Tracer.WriteLine("License() - decoding registration key", Trace.Tracer.MessageTypes.Information);
				string plainKey = LowLevelTools.EncryptionUtils.DecodeRegistrationKey(cryptedKey);
				Trace.Tracer.WriteLine("License() - registration key decoded", Trace.Tracer.MessageTypes.Information);
				string[] parts = plainKey.Split(new string[] { "|°|" }, 6, StringSplitOptions.None);
				if (parts.Length != 6)
					return;

                // Properties are set one at a time, so an exception partway through keeps the
                // earlier values; a non-numeric user count leaves everything after it unset.
                UserCount = int.Parse(parts[4]);
				ProductVariantDef = Product.GetProductVariantDef(parts[1]);
                ProductDef = Product.GetProductDef(ProductVariantDef);
                // ProfessionalUL and StandardUL are flat-rate; every other variant is treated as a
                // per-user licence.
                if (ProductVariantDef == ProductVariantDefs.ProfessionalUL || ProductVariantDef == ProductVariantDefs.StandardUL)
                    LicenseType = LicenseTypes.FlatRate;
                else
                    LicenseType = LicenseTypes.UserLicense;
                // Dates are read with the German culture, so numeric dates are taken in
                // day.month.year order.
                PurchaseDate = DateTime.Parse(parts[0], new System.Globalization.CultureInfo("de-DE"));
				UpdateteableUntil =  DateTime.Parse(parts[5], new System.Globalization.CultureInfo("de-DE")); 
				RegistrationName = parts[3];
                PurchaseId = parts[2];
			}
			catch (Exception e)
			{
				Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
			}
		}
		#region Properties
        private ProductDefs productDef;
        public ProductDefs ProductDef
        {
            get { return productDef; }
            set { productDef=value; }
        }

		private ProductVariantDefs productVariantDef;
		public ProductVariantDefs ProductVariantDef
		{
			get { return productVariantDef; }
			set { productVariantDef=value; }
		}

        private LicenseTypes licenseType;
        public LicenseTypes LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        private string purchaseId;
		public string PurchaseId
		{
			get { return purchaseId; }
			set { purchaseId=value;}
		}

		private DateTime purchaseDate;
		public DateTime PurchaseDate
		{
			get { return purchaseDate; }
			set { purchaseDate=value; }
		}

        private DateTime updateteableUntil;
		public DateTime UpdateteableUntil
		{
			get { return updateteableUntil; }
			set { updateteableUntil=value; }
		}

		private string registrationName;
		public string RegistrationName
		{
			get { return registrationName; }
			set { registrationName=value;}
		}

		private int userCount;
		public int UserCount
		{
			// Flat-rate variants report 10000 users regardless of the count stored from the key.
			get 
            {
                if (ProductVariantDef == ProductVariantDefs.ProfessionalUL ||
                    ProductVariantDef == ProductVariantDefs.StandardUL)
                    return 10000;

                return userCount; 
            }
			set { userCount =value;}
		}
        private bool isTrial;
        public bool IsTrial
        {
            get { return isTrial; }
            set { isTrial = value; }
        }
        private int trialDaysLeft;
        public int TrialDaysLeft
        {
            get { return trialDaysLeft; }
            set { trialDaysLeft = value; }
        }

		#endregion Properties

		#region IsValid
        /// <summary>
        /// Apart from the null check the product argument is not inspected. A non-trial licence, or
        /// a trial with zero days left, is valid only for the single variant compared below.
        /// </summary>
        public bool IsValidFor(Product product)
        {
            if (product == null)
                return false;

            if (IsTrial && TrialDaysLeft > 0)
                return true;

            return (ProductVariantDef == ProductVariantDefs.PimeroFree);
        }

        /// <summary>
        /// Produces the product's full name and the variant name, plus " for N users" for per-user
        /// licences that are not trials.
        /// </summary>
        public override string ToString()
        {
            string tmp = Product.GetFullName(ProductDef, IsTrial) + " " + ProductVariantDef.ToString();
            if (LicenseType == LicenseTypes.UserLicense && !IsTrial)
                tmp += " for " + UserCount + " users";
            return tmp;
        }
        
        #endregion
    }
}
