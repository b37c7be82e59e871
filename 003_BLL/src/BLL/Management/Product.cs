/*
 * Keeps a shared map from product id strings to product variants, maps variants to one product
 * definition, and holds one product's id, definition, installation date and major/minor version.
 * Every constructor call clears and refills the static map, so the static lookup finds ids only
 * after some Product has been created. The version is stored as two integers, and the decimal,
 * string and labelled views are built from them.
 */
using System;
using System.Collections.Generic;

namespace BLL.Management
{
	public class Product
	{
		public Product()
		{
			// Clearing first lets later constructions refill the shared map; without it, Add would
			// throw on the keys already present.
			productIds.Clear();
			// trial product
			productIds.Add("100000000", ProductVariantDefs.PimeroFree);

			// standard
			productIds.Add("300120532", ProductVariantDefs.Standard);
			// pro
			productIds.Add("300119932", ProductVariantDefs.Professional);

			// standard (Update Lizenz)
			productIds.Add("300120917", ProductVariantDefs.StandardUL);
			// pro (Update Lizenz)
			productIds.Add("300120915", ProductVariantDefs.ProfessionalUL);
		}

		string productId;

		public string ProductId
		{
			get { return productId; }
			set { productId = value; }
		}

		internal static ProductVariantDefs GetProductVariantDef(string productId)
		{
			if (productIds.ContainsKey(productId))
				return productIds[productId];
			else
				return ProductVariantDefs.Unknown;
		}

		ProductDefs productDef;
		public ProductDefs ProductDef
		{
			get { return productDef; }
			set { productDef = value; }
		}

		/// <summary>
		/// The five known variants share one definition; Unknown and any other value give Unknown.
		/// </summary>
		internal static ProductDefs GetProductDef(ProductVariantDefs variant)
		{
			switch (variant)
			{
				case ProductVariantDefs.PimeroFree:
				case ProductVariantDefs.Standard:
				case ProductVariantDefs.Professional:
				case ProductVariantDefs.StandardUL:
				case ProductVariantDefs.ProfessionalUL:
                    return ProductDefs.Pimero;
				default:
					return ProductDefs.Unknown;
			}
		}

		static Dictionary<string, ProductVariantDefs> productIds = new Dictionary<string, ProductVariantDefs>();

		public string FullName
		{
			get
			{
				// Always the non-trial form, so the trial suffix never appears here.
				return GetFullName(ProductDef, false);
			}
		}

		internal static string GetFullName(ProductDefs productDef, bool isTrial)
		{
			string result = productDef.ToString();
			if (isTrial)
				result += " TRIAL / DEMO";

			return result;
		}

		public int TrialDays
		{
			get { return (30); }
		}

		DateTime installationDate;

		public DateTime InstallationDate
		{
			get { return installationDate; }
			set { installationDate = value; }
		}

		int versionMajor;

		public int VersionMajor
		{
			get { return versionMajor; }
			set { versionMajor = value; }
		}

		int versionMinor;

		public int VersionMinor
		{
			get { return versionMinor; }
			set { versionMinor = value; }
		}

		public decimal Version
		{
			get
			{
				// Minor counts tenths: major 4 with minor 2 gives 4.2, and a minor of 12 would
				// spill over into 5.2.
				return (decimal)(VersionMajor + ((double)VersionMinor) / 10);
			}
			set
			{
				this.VersionMajor = (int)value;
				// The fraction is truncated to one digit: 4.25 sets major 4 and minor 2.
				this.VersionMinor = (int)((value - this.VersionMajor) * 10);
			}
		}

		/// <summary>
		/// Cuts "major.minor" to length. Zero or less keeps only the first character ("4"), and n
		/// keeps 2 + n characters capped at the text length, so 1 or 2 on version 4.2 both give
		/// "4.2".
		/// </summary>
		public string GetVersionString(int nachkommaStellen)
		{
			string version = this.VersionMajor.ToString() + "." + this.VersionMinor.ToString();
			string versionStr;
			if (nachkommaStellen <= 0)
			{
				versionStr = version.Substring(0, 1);
			}
			else
			{
				int wantedLength = Math.Min(2 + nachkommaStellen, version.Length);
				versionStr = version.Substring(0, wantedLength);
			}

			return versionStr;
		}

		public override string ToString()
		{
			string version = "";
			// Picks the label by major-version bands (5 and up, 4, 3, below 3), then appends a dot
			// and the minor number.
			if (this.VersionMajor >= 5)
				version = "2010";
			else if (this.VersionMajor >= 4)
				version = "2009";
			else if (this.VersionMajor >= 3)
				version = "2008";
			else
				version = "2007";
			return this.FullName + " " + version + "." + this.VersionMinor;
		}
	}
}
