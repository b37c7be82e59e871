/*
 * Loads license state once into a lazily built shared instance and answers licensing questions
 * from it. Instance first builds the product list, because the registry lookups loop over
 * InstalledProducts. It then calls ReloadLicenses, which reads one encrypted key from a file
 * beside the executable, the user registry or the machine registry, in that order. It turns that
 * key into License objects and keeps one license per product in AcumulatedLicenses, which all
 * status properties read. InstallLicense writes a key to both registry hives and to a file in the
 * license directory; almost every failure is traced and turned into an empty or default result.
 */
using System;
using System.Collections.Generic;
using BLL.Trace;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using BLL.Resources;
using Microsoft.Win32;
using System.Management;

namespace BLL.Management
{
    public class Info
    {
        /// <summary>
        /// Holds exactly one entry, built by GetInstalledProducts.
        /// </summary>
        public List<Product> InstalledProducts;
        /// <summary>
        /// Holds at most one License, because ReadLicenses passes a single key to FillLicenses.
        /// </summary>
        public List<License> InstalledLicenses;
        /// <summary>
        /// Maps a product to the license that counts for it; it stays empty when no key yields a
        /// PimeroFree-variant license.
        /// </summary>
        public Dictionary<ProductDefs, License> AcumulatedLicenses;

        /// <summary>
        /// Backing field for Instance; it stays null until the first read or until reload_info
        /// replaces it.
        /// </summary>
        private static Info info;

        /// <summary>
        /// The first access builds the object and loads products before licenses; later accesses
        /// return the same object.
        /// </summary>
        public static Info Instance
        {
            get
            {
                if (info == null)
                {
                    info = new Info();
                    // Products must be set before ReloadLicenses, since the key lookups and
                    // GetProductByDef iterate InstalledProducts.
                    info.InstalledProducts = info.GetInstalledProducts();
                    info.ReloadLicenses();
                }
                return info;
            }
        }

        /// <summary>
        /// Builds a fresh object and stores it in the shared field, so later reads through Instance
        /// see re-read data. The object this is called on keeps its own lists.
        /// </summary>
        public void reload_info()
        {
            info = null;
            info = new Info();
            info.InstalledProducts = info.GetInstalledProducts();
            info.ReloadLicenses();
        }

        /// <summary>
        /// ReadLicenses must run first, because AcumulateLicenses filters the InstalledLicenses
        /// list it produces.
        /// </summary>
        public void ReloadLicenses()
        {
            InstalledLicenses = info.ReadLicenses();
            AcumulatedLicenses = info.AcumulateLicenses();
        }

        /// <summary>
        /// False when no license is accumulated for ProductDefs.Pimero; otherwise the License
        /// decides validity against the installed product entry.
        /// </summary>
        public bool CanStart
        {
            get
            {
                if (!AcumulatedLicenses.ContainsKey(ProductDefs.Pimero))
                {
                    return false;
                }

                License license = AcumulatedLicenses[ProductDefs.Pimero];
                return license.IsValidFor(GetProductByDef(ProductDefs.Pimero));
            }
        }

        /// <summary>
        /// Unknown when no license is accumulated.
        /// </summary>
        public ProductVariantDefs ProductVariant
        {
            get
            {
                if (!AcumulatedLicenses.ContainsKey(ProductDefs.Pimero))
                {
                    return ProductVariantDefs.Unknown;
                }

                License license = AcumulatedLicenses[ProductDefs.Pimero];
                return license.ProductVariantDef;
            }
        }

        /// <summary>
        /// A missing license counts as trial, so the unlicensed state reports true here.
        /// </summary>
        public bool IsTrial
        {
            get
            {
                if (!AcumulatedLicenses.ContainsKey(ProductDefs.Pimero))
                {
                    return true;
                }

                License license = AcumulatedLicenses[ProductDefs.Pimero];
                return license.IsTrial;
            }
        }

        /// <summary>
        /// Returns -1 when no license is accumulated, which callers can tell apart from a real day
        /// count.
        /// </summary>
        public int TrialDaysLeft
        {
            get
            {
                if (!AcumulatedLicenses.ContainsKey(ProductDefs.Pimero))
                {
                    return -1;
                }

                License license = AcumulatedLicenses[ProductDefs.Pimero];
                return license.TrialDaysLeft;
            }
        }

        /// <summary>
        /// Private, so objects come only from Instance or reload_info.
        /// </summary>
        private Info()
        {
            // nothing to do
        }

        /// <summary>
        /// Always returns a single-item list, with the version taken from Constants and the date
        /// from the registry.
        /// </summary>
        private List<Product> GetInstalledProducts()
        {
            List<Product> productList = new List<Product>();

            Product P = new Product();
            P.ProductDef = ProductDefs.Pimero;
            P.VersionMajor = Constants.ShortVersionMajor;
            P.VersionMinor = Constants.ShortVersionMinor;
            // The version fields must be set first, because GetInstallationDate builds its
            // registry path from GetVersionString.
            P.InstallationDate = GetInstallationDate(P);
            productList.Add(P);

            return productList;
        }

        /// <summary>
        /// Looks in the machine hive first and falls back to the user hive. It returns
        /// DateTime.MinValue when neither holds an InstallationDate value or when an exception
        /// occurs.
        /// </summary>
        private DateTime GetInstallationDate(Product product)
        {
            RegistryKey localMachine = null;
            

            try
            {
                localMachine = Registry.LocalMachine;
                // The subkey path joins the version string for argument 1 with the ProductDefs
                // name of the product.
                localMachine = localMachine.OpenSubKey(@"SOFTWARE\Talbelio\Pimero\" + product.GetVersionString(1) + @"\" + product.ProductDef);
                if (localMachine != null && localMachine.GetValue("InstallationDate") != null)
                {
                    DateTime installationDate = ParseUSDate("" + localMachine.GetValue("InstallationDate"));
                    return installationDate;
                }

                // Reached only when the machine hive has no such key or value.
                localMachine = Registry.CurrentUser;
                localMachine = localMachine.OpenSubKey(@"SOFTWARE\Talbelio\Pimero\" + product.GetVersionString(1) + @"\" + product.ProductDef);
                if (localMachine != null && localMachine.GetValue("InstallationDate") != null)
                {
                    DateTime installationDate = ParseUSDate("" + localMachine.GetValue("InstallationDate"));
                    return installationDate;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Can not find installation date.");
            }
            finally
            {
                // Closes only the key the variable holds last; on the user-hive path that is the
                // user subkey.
                if (localMachine != null)
                {
                    localMachine.Close();
                }
            }

            // MinValue is the not-found result callers get.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Builds a slash-separated string from fixed character positions 0 to 7. The first part is
        /// chars 3 and 2, the second is chars 0 and 6, and the third is chars 1, 4, 7 and 5. These
        /// are read as month, day and year. Input shorter than eight characters, non-digit parts or
        /// an impossible date all throw inside the try and yield DateTime.MinValue.
        /// </summary>
        public DateTime ParseUSDate(string dateStr)
        {
            try
            {
                // 11112005:0000
                // 07/25/2004:0000

                string correctFormat = "" + dateStr[3] + dateStr[2] + "/" + dateStr[0] + dateStr[6] + "/" + dateStr[1] + dateStr[4] + dateStr[7] + dateStr[5];
                string[] vector = correctFormat.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                int month = Convert.ToInt32(vector[0]);
                int day = Convert.ToInt32(vector[1]);
                int year = Convert.ToInt32(vector[2]);

                // The DateTime constructor throws for a month above 12 or a day past the month's
                // end, which leads to the MinValue path below.
                return new DateTime(year, month, day);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// The first non-empty source wins: the file, then the user registry, then the machine
        /// registry. FillLicenses runs even when all three are empty, so the result depends on
        /// whether License accepts that key.
        /// </summary>
        private List<License> ReadLicenses()
        {
            List<License> licenses = new List<License>();

            try
            {
                string encryptedKey = GetCryptedKeyFromFile();
                if (string.IsNullOrEmpty(encryptedKey))
                {
                    encryptedKey = GetCryptedKeyFromUserRegistry();
                }
                if (string.IsNullOrEmpty(encryptedKey))
                {
                    encryptedKey = GetCryptedKeyFromMachineRegistry();
                }

                // Any License constructor failure is caught inside FillLicenses, so the list just
                // stays empty.
                FillLicenses(licenses, encryptedKey);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while reading licenses.");
            }

            return licenses;
        }

        /// <summary>
        /// Adds one License built from the key, or nothing if construction throws.
        /// </summary>
        private void FillLicenses(List<License> licenses, string cryptedKey)
        {
            try
            {
                License license = new License(cryptedKey);
                licenses.Add(license);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error in Info::FillLicenses().");
            }
        }

        /// <summary>
        /// Returns "" when no product has a Key value. With several products, the last one that has
        /// a value would win.
        /// </summary>
        public string GetCryptedKeyFromMachineRegistry()
        {
            string RetValue = "";
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                foreach (Product product in InstalledProducts)
                {
                    // Reads from the PimeroFree subkey rather than from the per-product subkey
                    // used for the installation date.
                    RegistryKey productKey = localMachine.OpenSubKey(@"SOFTWARE\Talbelio\Pimero\" + product.GetVersionString(1) + @"\PimeroFree");
                    if (productKey != null && productKey.GetValue("Key") != null)
                    {
                        RetValue = "" + productKey.GetValue("Key");
                    }
                    if (productKey != null)
                    {
                        productKey.Close();
                    }
                    
                    Tracer.WriteLine("Key found in machine registry!", Tracer.MessageTypes.Information);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while reading licenses from registry.");
            }
            return RetValue;
        }

        /// <summary>
        /// Same lookup as the machine-registry version, but against the current user hive.
        /// </summary>
        public string GetCryptedKeyFromUserRegistry()
        {
            string RetValue = "";

            try
            {
                RegistryKey currentUser = Registry.CurrentUser;
                foreach (Product product in InstalledProducts)
                {
                    RegistryKey productKey = currentUser.OpenSubKey(@"SOFTWARE\Talbelio\Pimero\" + product.GetVersionString(1) + @"\PimeroFree");
                    
                    if (productKey != null && productKey.GetValue("Key") != null)
                    {
                        RetValue = "" + productKey.GetValue("Key");
                    }
                    if (productKey != null)
                    {
                        productKey.Close();
                    }
                    
                    Tracer.WriteLine("Key found in user registry!", Tracer.MessageTypes.Information);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while reading licenses from registry.");
            }
            return RetValue;
        }

        /// <summary>
        /// Checks key.txt before key in the startup folder. It returns the whole file text without
        /// trimming, or "" when neither file exists or reading fails.
        /// </summary>
        private string GetCryptedKeyFromFile()
        {
            try
            {
                // Tracing the startup path has its own try, so a failure there does not stop the
                // file search.
                Tracer.WriteLine("Searching key in " + Application.StartupPath, Tracer.MessageTypes.Information);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Cant search key in: " + ex.Message, Tracer.MessageTypes.Error);
            }

            try
            {
                if (File.Exists(Path.Combine(Application.StartupPath, "key.txt")))
                {
                    Tracer.WriteLine("Key found in: " + Path.Combine(Application.StartupPath, "key.txt"), Tracer.MessageTypes.Information);
                    return File.ReadAllText(Path.Combine(Application.StartupPath, "key.txt"));
                }
                if (File.Exists(Path.Combine(Application.StartupPath, "key")))
                {
                    Tracer.WriteLine("Key found in: " + Path.Combine(Application.StartupPath, "key"), Tracer.MessageTypes.Information);
                    return File.ReadAllText(Path.Combine(Application.StartupPath, "key"));
                }
                return "";
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while reading licenses from file.");
                return "";
            }
        }

        /// <summary>
        /// Uses only licenses whose variant is PimeroFree and stores them under ProductDefs.Pimero.
        /// This happens only when the installed product list contains that product.
        /// </summary>
        private Dictionary<ProductDefs, License> AcumulateLicenses()
        {
            Dictionary<ProductDefs, License> acumulated = new Dictionary<ProductDefs, License>();

            try
            {
                    Product localProduct = GetProductByDef(ProductDefs.Pimero);
                    if (localProduct != null)
                    {
                        List<License> licenses = GetLicensesByProductVariant(ProductVariantDefs.PimeroFree);
                        foreach (License license in licenses)
                        {
                            // The first matching license wins; later duplicates are ignored, so
                            // Add never throws for a repeated key.
                            if (!acumulated.ContainsKey(ProductDefs.Pimero))
                            {
                                acumulated.Add(ProductDefs.Pimero, license);
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while acumulating licenses.");
            }

            return acumulated;
        }

        /// <summary>
        /// Linear filter over InstalledLicenses; it returns an empty list when nothing matches.
        /// </summary>
        private List<License> GetLicensesByProductVariant(ProductVariantDefs variant)
        {
            List<License> licenses = new List<License>();

            foreach (License license in InstalledLicenses)
            {
                if (license.ProductVariantDef == variant)
                {
                    licenses.Add(license);
                }
            }

            return licenses;
        }

        /// <summary>
        /// Same filter, matched on ProductDef instead of variant.
        /// </summary>
        private List<License> GetLicensesByProduct(ProductDefs product)
        {
            List<License> licenses = new List<License>();

            foreach (License license in InstalledLicenses)
            {
                if (license.ProductDef == product)
                {
                    licenses.Add(license);
                }
            }

            return licenses;
        }

        /// <summary>
        /// Looks only at the first installed license. It returns null when there is none, when it
        /// is a trial, or when reading it throws.
        /// </summary>
        public string GetRegistrantName()
        {
            try
            {
                if ((InstalledLicenses.Count > 0) && (!InstalledLicenses[0].IsTrial))
                {
                    return InstalledLicenses[0].RegistrationName;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Trial mode returns Int32.MaxValue, meaning no user limit. A product with no accumulated
        /// license throws KeyNotFoundException, which is caught and gives 0.
        /// </summary>
        public int GetEffectiveUserLicenses(ProductDefs product)
        {
            try
            {
                if (IsTrial)
                {
                    return Int32.MaxValue;
                }
                return AcumulatedLicenses[product].UserCount;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the first matching entry, or null when the product is not in the list.
        /// </summary>
        public Product GetProductByDef(ProductDefs def)
        {
            foreach (Product product in InstalledProducts)
            {
                if (product.ProductDef == def)
                {
                    return product;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the code to three independent places, each in its own try, so a failure in one
        /// still lets the others run. The lists in memory change only when ReloadLicenses or
        /// reload_info runs.
        /// </summary>
        public void InstallLicense(string code)
        {
            bool MachineCode = false;
            bool UserCode = false;
            bool FileCode = false;

            try
            {	// OS dependent
                // This goes through the shared Instance rather than this object, so it uses the
                // shared product list.
                Product pimeroProduct = Instance.GetProductByDef(ProductDefs.Pimero);
                string productPath = @"SOFTWARE\Talbelio\Pimero\" + pimeroProduct.GetVersionString(1) + @"\PimeroFree";
                // Opens the key writable. If it is missing, it creates the key and opens it again
                // for writing; writing to the machine hive can fail without sufficient rights.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(productPath, true);
                if (key == null)
                {
                    Registry.LocalMachine.CreateSubKey(productPath);
                    key = Registry.LocalMachine.OpenSubKey(productPath, true);
                }
                key.SetValue("Key", code);
                MachineCode = true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Can not write license into machine registry.");
            }   // OS dependent

            try
            {	// user dependent
                Product pimeroProduct = Instance.GetProductByDef(ProductDefs.Pimero);
                string productPath = @"SOFTWARE\Talbelio\Pimero\" + pimeroProduct.GetVersionString(1) + @"\PimeroFree";
                RegistryKey key = Registry.CurrentUser.OpenSubKey(productPath, true);
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(productPath);
                    key = Registry.CurrentUser.OpenSubKey(productPath, true);
                }
                key.SetValue("Key", code);
                UserCode = true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Can not write license into user registry.");
            }   // user dependent

            try
            {                
                // The file is named pimero and is written as UTF-8 into App.LicenseDir, not the
                // startup folder that GetCryptedKeyFromFile searches.
                string pimero_key = Path.Combine(App.LicenseDir, "pimero");              
                File.WriteAllText(pimero_key, code, System.Text.Encoding.UTF8);
                FileCode = true;   
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.FailureAudit, "Can not write license into program dir.");
            }


            // The error dialog appears only when all three writes failed and the code is not
            // running as a Windows service.
            if ((!MachineCode && !UserCode && !FileCode) && (!App.IsWindowsService))
            {
                XtraMessageBox.Show(Strings.ERROR_REGISTRY, "Pimero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
