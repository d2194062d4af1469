/*
 * Keeps the app's saved settings and cached data in one private Android shared-preferences file
 * named MyPreference, which each method opens again through the stored Context. Each Save method
 * opens an editor, writes a single key, or a count key plus numbered item keys for lists, and
 * commits it before returning. Each matching Read method fetches the same key and falls back to an
 * empty string, false or an empty list when nothing was saved. The Context is the only state the
 * methods share, so they can be called in any order, but a Read only sees a value once its Save
 * has committed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Content;

using Android.Widget;
using SolviVik;
using Android.Net;
using Android.Webkit;

namespace SolviVik
{
    /// <summary>
    /// Each Save method must write the same key string that its Read method asks for, and of the
    /// same type. If a key is renamed in only one of the two places, the Read quietly returns its
    /// default instead of the saved value.
    /// </summary>
    public class ConfigData
    {
        /// <summary>
        /// All preference access goes through this field, so it has to stay non-null and able to
        /// open shared preferences for as long as the object is used.
        /// </summary>
        Context context;
        /// <summary>
        /// The context is stored without a check. A null context does not fail here; it fails at
        /// the first Save or Read, when GetSharedPreferences is called on it.
        /// </summary>
        public ConfigData(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Overwrites any earlier value under ActivationCode. Passing null to PutString removes the
        /// key on Android, so ReadActivationKey would then return the empty default.
        /// </summary>
        public void SaveActivationKey(string activationcode)
        {
            // Private mode limits the file to this app. Every method in the class uses the same
            // file name and mode, so they all share one file and one set of keys.
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ActivationCode", activationcode);
            // Commit writes synchronously before it returns, so a Read made straight after this
            // call already sees the new value.
            editor.Commit();
        }
        public string ReadActivationKey()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Because the default is an empty string, callers cannot tell a key that was never
            // saved from one that was saved as empty.
            string data = prefs.GetString("ActivationCode", "");
            return data;
        }

        public void SaveGrouID(string GrouID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is spelled GrouID, the same as in ReadGrouID. SaveDemoGrouID writes to
            // demoGrouID, so the demo value and this value never overwrite each other.
            editor.PutString("GrouID", GrouID);
            editor.Commit();
        }
        public string ReadGrouID()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("GrouID", "");
            return data;
        }
        /// <summary>
        /// The group name is a separate key from the group ID, so saving one does not change the
        /// other.
        /// </summary>
        public void SaveGroupName(string GroupName)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("GroupName", GroupName);
            editor.Commit();
        }
        public string ReadGroupName()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("GroupName", "");
            return data;
        }
        public void SaveContactInfo(string contactInfo)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ContactInfo", contactInfo);
            editor.Commit();
        }
        public string ReadContactInfo()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("ContactInfo", "");
            return data;
        }
        /// <summary>
        /// The number goes under MobileNumber, apart from SubMobiNo and DemoSubMobiNo.
        /// </summary>
        public void SaveMobileNumber(string mobiNumber)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("MobileNumber", mobiNumber);
            editor.Commit();
        }
        public string ReadMobileNumber()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("MobileNumber", "");
            return data;
        }
        /// <summary>
        /// Stored under SubMobiNo. The demo variant further down uses DemoSubMobiNo, so the two
        /// numbers are kept apart.
        /// </summary>
        public void SaveSubMobiNo(string mobiNo)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("SubMobiNo", mobiNo);
            editor.Commit();
        }
        public string ReadSubMobiNo()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("SubMobiNo", "");
            return data;
        }
        public void SaveRF_BuyNowVal(string rfbuynow)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is RFBuyNow, without the underscore used in the method name, and
            // ReadRF_BuyNowVal reads the same spelling.
            editor.PutString("RFBuyNow", rfbuynow);
            editor.Commit();
        }
        public string ReadRF_BuyNowVal()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("RFBuyNow", "");
            return data;
        }
        public void SaveMarqueeText(string marqText)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The marquee text is stored under the short key Marquee.
            editor.PutString("Marquee", marqText);
            editor.Commit();
        }
        public string ReadMarqueeText()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Marquee", "");
            return data;
        }
        /// <summary>
        /// Writes the Email key, which SaveForgotEmailID also writes.
        /// </summary>
        public void SaveEmailID(string EmailID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("Email", EmailID);
            editor.Commit();
        }
        public string ReadEmailID()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Email", "");
            return data;
        }

        /// <summary>
        /// Writes the same Email key as SaveEmailID, so whichever of the two runs last wins.
        /// ReadEmailID and ReadForgotEmailID therefore always return the same text.
        /// </summary>
        public void SaveForgotEmailID(string EmailID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("Email", EmailID);
            editor.Commit();
        }
        public string ReadForgotEmailID()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Email", "");
            return data;
        }

        public void SaveAppVersion(string Version)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The version is kept as free text, and the code here does no parsing or comparison of
            // versions.
            editor.PutString("AppVersion", Version);
            editor.Commit();
        }
        public string ReadAppVersion()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("AppVersion", "");
            return data;
        }
        public void SaveWebsite(string website)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Website is its own key, separate from Weblink, DomainLink and Link further down.
            editor.PutString("Website", website);
            editor.Commit();
        }
        public string ReadWebsite()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Website", "");
            return data;
        }

        /// <summary>
        /// The flag is stored as text rather than as a boolean, so its meaning depends on the
        /// strings callers pass in. An unset key reads back as an empty string, not as false.
        /// </summary>
        public void SaveIsAdvanceNL(string value)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("IsAdvanceNL", value);
            editor.Commit();
        }
        public string ReadIsAdvanceNL()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IsAdvanceNL", "");
            return data;
        }

        public void SaveIsAllowRedeem(string value)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is AllowRedeem, without the Is prefix used in the method names.
            editor.PutString("AllowRedeem", value);
            editor.Commit();
        }
        public string ReadIsAllowRedeem()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("AllowRedeem", "");
            return data;
        }

        /// <summary>
        /// Stores a list as a count plus numbered items. A null list throws at notification.Count
        /// before any editor change is committed. An empty list writes a count of 0 and no items.
        /// </summary>
        public void SaveNotification(List<string> notification)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Read trusts this count: ReadNotification loops from 0 up to it, so any item keys
            // above the count are ignored.
            editor.PutInt("NotificationSize", notification.Count);
            // Example: saving ["a","b","c"] writes NotificationSize=3 and Notification_0 to
            // Notification_2. Saving ["x"] later writes NotificationSize=1 and Notification_0="x".
            // Notification_1 and Notification_2 stay in the file, but ReadNotification returns
            // only ["x"].
            for (int i = 0; i < notification.Count; i++)
                editor.PutString("Notification_" + i, notification[i]);
            // A single commit writes the count and all items as one batch, so they are stored
            // together.
            editor.Commit();
        }

        public List<string> ReadNotification()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Comes back as 0 when no list was ever saved. The loop is then skipped and an empty
            // list is returned.
            int size = prefs.GetInt("NotificationSize", 0);
            List<string> notification = new List<string>();
            for (int i = 0; i < size; i++)
                notification.Add(prefs.GetString("Notification_" + i, null));
            return notification;
        }

        /// <summary>
        /// Same count-plus-items layout as SaveNotification, using AddTocartSize and the AddTocart_
        /// prefix. Stale items beyond a shorter new list stay in the file but are not read.
        /// </summary>
        public void SaveAddTocart(List<string> Addtocart)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutInt("AddTocartSize", Addtocart.Count);
            for (int i = 0; i < Addtocart.Count; i++)
                editor.PutString("AddTocart_" + i, Addtocart[i]);
            editor.Commit();
        }
        public List<string> ReadAddTocart()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // A count of 0 or a missing count gives an empty cart list.
            int size = prefs.GetInt("AddTocartSize", 0);
            List<string> Addtocart = new List<string>();
            for (int i = 0; i < size; i++)
                Addtocart.Add(prefs.GetString("AddTocart_" + i, null));
            return Addtocart;
        }

        /// <summary>
        /// Uses the same layout as the other list methods, with its own keys.
        /// </summary>
        public void SaveGoalCheckData(List<string> AddData)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The count is stored under AddTocartSize1 rather than AddTocartSize, so it does not
            // overwrite the cart count. The items use the separate AddData_ prefix.
            editor.PutInt("AddTocartSize1", AddData.Count);
            for (int i = 0; i < AddData.Count; i++)
                editor.PutString("AddData_" + i, AddData[i]);
            editor.Commit();
        }
        public List<string> ReadGoalCheckData()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Must read the same AddTocartSize1 key that SaveGoalCheckData writes. Reading
            // AddTocartSize here would return the cart's count instead.
            int size = prefs.GetInt("AddTocartSize1", 0);
            List<string> AddData = new List<string>();
            for (int i = 0; i < size; i++)
                AddData.Add(prefs.GetString("AddData_" + i, null));
            return AddData;
        }
        /// <summary>
        /// The date becomes text through DateTime.ToString(), whose format follows the current
        /// culture. ReadModiOndate returns that text without parsing it, so any later parsing has
        /// to expect the same culture's format.
        /// </summary>
        public void SaveModiOndate(DateTime Date)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ModiOn", Date.ToString());
            editor.Commit();
        }

        public string ReadModiOndate()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("ModiOn", "");
            return data;
        }
        public void SaveAMCList(List<string> AMCList)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The count is stored as an int under the key AMCList itself. The items go under
            // AddAMC_0, AddAMC_1 and so on.
            editor.PutInt("AMCList", AMCList.Count);
            for (int i = 0; i < AMCList.Count; i++)
                editor.PutString("AddAMC_" + i, AMCList[i]);
            editor.Commit();
        }
        public List<string> ReadAMCList()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // GetInt expects the int written by SaveAMCList. If a value of another type were
            // stored under AMCList, Android would throw when it is read.
            int size = prefs.GetInt("AMCList", 0);
            List<string> AMCList = new List<string>();
            for (int i = 0; i < size; i++)
                AMCList.Add(prefs.GetString("AddAMC_" + i, null));
            return AMCList;
        }

        // App navigation
        public void SaveHomepagehtml(string Homepage)
        {
            // The whole page text is kept as one preference string under Homepage, and
            // ReadHomepagehtml returns it unchanged.
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("Homepage", Homepage);
            editor.Commit();
        }
        public string ReadHomepagehtml()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Homepage", "");
            return data;
        }

        //Theme Data
        public void SaveThemeType(string ThemeType)
        {
            // ThemeType is read back by ReadThemeType, which appears further down, after the
            // insurance methods.
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ThemeType", ThemeType);
            editor.Commit();
        }

        /// <summary>
        /// Unlike most values here, this one is a real boolean. It has to be read with GetBoolean,
        /// as ReadIsInsurance does, because the stored type must match the getter.
        /// </summary>
        public void SaveIsInsurance(bool IsInsurance)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutBoolean("IsInsurance", IsInsurance);
            editor.Commit();
        }
        public bool ReadIsInsurance()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Returns false when the key was never saved.
            bool data = prefs.GetBoolean("IsInsurance",false);
            return data;
        }
        public string ReadThemeType()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("ThemeType", "");
            return data;
        }

        //Pass Authontication
        public void SavePassAuthontication(string Pass)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Stored under the key Pass exactly as it is passed in, with no change made here.
            editor.PutString("Pass", Pass);
            editor.Commit();
        }
        public string ReadPassAuthontication()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Pass", "");
            return data;
        }

        //Banner Link 
        public void SaveBannerLink(string Link)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is the generic name Link. It is separate from Weblink, DomainLink and
            // Playstore.
            editor.PutString("Link", Link);
            editor.Commit();
        }
        public string ReadBannerLink()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Link", "");
            return data;
        }

        /// <summary>
        /// The parameter is named Link, but its value is stored under IsCashflow as text.
        /// </summary>
        public void SaveIsCashflow(string Link)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("IsCashflow", Link);
            editor.Commit();
        }
        public string ReadIsCashflow()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IsCashflow", "");
            return data;
        }
        public void SaveWeblink(string Link)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Weblink is a different key from Link, so the banner link and this value are kept
            // apart.
            editor.PutString("Weblink", Link);
            editor.Commit();
        }
        public string ReadWeblink()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Weblink", "");
            return data;
        }

        //Domain
        public void SaveDomainlink(string Link)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Stored under DomainLink, and ReadDomainlink reads the same key.
            editor.PutString("DomainLink", Link);
            editor.Commit();
        }
        public string ReadDomainlink()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("DomainLink", "");
            return data;
        }

        /// <summary>
        /// Only a date is stored here, as DateTime.ToString() text under SubscriptionDetails, with
        /// the same culture-dependent format as SaveModiOndate.
        /// </summary>
        public void SaveSubscriptionDetails(DateTime Date)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("SubscriptionDetails", Date.ToString());
            editor.Commit();
        }

        public string ReadSubscriptionDetails()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Returns the stored date text, or an empty string if none was saved. Callers parse it
            // if they need a DateTime.
            string data = prefs.GetString("SubscriptionDetails", "");
            return data;
        }

        public void SaveIFAName(string IFAName)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The name is stored under IFAName, apart from IFAID and IFADetails.
            editor.PutString("IFAName", IFAName);
            editor.Commit();
        }
        public string ReadIFAName()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IFAName", "");
            return data;
        }

        public void SaveLastLogindate(DateTime Date)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Uses the same culture-dependent ToString() format as the other date Save methods, so
            // stored text can differ between device locales.
            editor.PutString("LastLogindate", Date.ToString());
            editor.Commit();
        }

        public string ReadLastLogindate()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("LastLogindate", "");
            return data;
        }
        public void SaveDemoIFAID(string IFAID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The method says Demo, but the key is plain IFAID, and ReadDemoIFAID reads that same
            // key.
            editor.PutString("IFAID", IFAID);
            editor.Commit();
        }
        public string ReadDemoIFAID()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IFAID", "");
            return data;
        }

        public void SaveDemologinflg(string flag)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is just flag. No other method in this class writes to it.
            editor.PutString("flag", flag);
            editor.Commit();
        }
        public string ReadDemologinflg()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("flag", "");
            return data;
        }
        public void SaveDemoGrouID(string GrouID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Kept under demoGrouID, with a lowercase d, so it stays apart from the GrouID value.
            editor.PutString("demoGrouID", GrouID);
            editor.Commit();
        }
        public string ReadDemoGrouID()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("demoGrouID", "");
            return data;
        }
        public void SaveDemoSubMobiNo(string mobiNo)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // DemoSubMobiNo is separate from SubMobiNo, so the demo and regular numbers do not
            // overwrite each other.
            editor.PutString("DemoSubMobiNo", mobiNo);
            editor.Commit();
        }
        public string ReadDemoSubMobiNo()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("DemoSubMobiNo", "");
            return data;
        }

        /// <summary>
        /// The parameter is named GrouID, but its value goes to the Intrested key, not to GrouID.
        /// </summary>
        public void SaveIntrested(string GrouID)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("Intrested", GrouID);
            editor.Commit();
        }
        public string ReadIntrested()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Intrested", "");
            return data;
        }

        public void SaveTranType(string id)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // TranType is read by ReadTranType, which appears below the OTP pair.
            editor.PutString("TranType", id);
            editor.Commit();
        }

        /// <summary>
        /// Stored under "OTP", apart from the transaction type.
        /// </summary>
        public void SaveOTP(string id)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("OTP", id);
            editor.Commit();
        }

        public string ReadOTP()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // An empty string means no OTP has been saved yet.
            string data = prefs.GetString("OTP", "");
            return data;
        }

        public string ReadTranType()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("TranType", "");
            return data;
        }
        public void SaveMobiWidgIDs(string id)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Kept as one string under MobiWidgIDs, not as a count-plus-items list like the list
            // methods above.
            editor.PutString("MobiWidgIDs", id);
            editor.Commit();
        }
        public string ReadMobiWidgIDs()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("MobiWidgIDs", "");
            return data;
        }

        public void SaveDefaltHtml(string id)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is spelled DefaltHtml, and ReadDefaltHtml must use the same spelling.
            editor.PutString("DefaltHtml", id);
            editor.Commit();
        }
        public string ReadDefaltHtml()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("DefaltHtml", "");
            return data;
        }
        public void SavePlaystorelink(string Link)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The key is Playstore, not Playstorelink as the method name suggests.
            editor.PutString("Playstore", Link);
            editor.Commit();
        }
        public string ReadPlaystorelink()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Playstore", "");
            return data;
        }

        public void SaveIFADetails(string IFADetails)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // IFADetails is one string, stored and returned without any change.
            editor.PutString("IFADetails", IFADetails);
            editor.Commit();
        }

        public string ReadIFADetails()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IFADetails", "");
            return data;
        }

        public void SaveEncryptIFAID(string IFADetails)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Stored under EncIFAID. ReadEncryptIFADetails reads this key back even though its
            // name says Details.
            editor.PutString("EncIFAID", IFADetails);
            editor.Commit();
        }

        public string ReadEncryptIFADetails()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Returns whatever SaveEncryptIFAID stored, with no decoding done here.
            string data = prefs.GetString("EncIFAID", "");
            return data;
        }

        public void SaveISOnboarding(string Onboarding)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The onboarding state is kept as text under Onboarding, and an unset key reads back
            // as an empty string.
            editor.PutString("Onboarding", Onboarding);
            editor.Commit();
        }

        public string ReadISOnboarding()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("Onboarding", "");
            return data;
        }

        /// <summary>
        /// The Read method comes before its Save here. The order of methods in the class has no
        /// effect on behaviour.
        /// </summary>
        public string ReadRMName()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("RMName", "");
            return data;
        }

        public void SaveRMName(string RMName)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("RMName", RMName);
            editor.Commit();
        }

        public string ReadRMMobile()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Returns the value saved by SaveRMMobile, or an empty string if none was saved.
            string data = prefs.GetString("RMMobile", "");
            return data;
        }

        public void SaveRMMobile(string RMMobile)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("RMMobile", RMMobile);
            editor.Commit();
        }

        public string ReadRMEmail()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // RMEmail is separate from the Email key used by SaveEmailID and SaveForgotEmailID.
            string data = prefs.GetString("RMEmail", "");
            return data;
        }

        public void SaveRMEmail(string RMEmail)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("RMEmail", RMEmail);
            editor.Commit();
        }

        public string ReadISKYCnDocsts()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // The key spelling ISKYCnDocsts must match SaveISKYCnDocsts exactly.
            string data = prefs.GetString("ISKYCnDocsts", "");
            return data;
        }

        public void SaveISKYCnDocsts(string iskycdocsts)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ISKYCnDocsts", iskycdocsts);
            editor.Commit();
        }

        public string ReadISEnterprise()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            // Stored as text, like the other IS flags, so an unset key reads back as an empty
            // string rather than false.
            string data = prefs.GetString("ISEnterprise", "");
            return data;
        }

        public void SaveISEnterprise(string ISEnterprise)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("ISEnterprise", ISEnterprise);
            editor.Commit();
        }

        public void SaveDeviceToken(string token)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Each call replaces the stored token, so only the most recent one is kept.
            editor.PutString("DeviceToken", token);
            editor.Commit();
        }

        public string ReadDeviceToken()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("DeviceToken", "");
            return data;
        }

        public void SaveIsOpenFromNotification(string value)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // Kept as text under IsOpenFromNotification. It stays stored until something saves a
            // different value.
            editor.PutString("IsOpenFromNotification", value);
            editor.Commit();
        }

        public string ReadIsOpenFromNotification()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("IsOpenFromNotification", "");
            return data;
        }

        public void SaveDeepLink(string value)
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            ISharedPreferencesEditor editor = prefs.Edit();
            // The link text is stored as given under DeepLink, and ReadDeepLink returns it
            // unparsed.
            editor.PutString("DeepLink", value);
            editor.Commit();
        }

        public string ReadDeepLink()
        {
            ISharedPreferences prefs = context.GetSharedPreferences("MyPreference", FileCreationMode.Private);
            string data = prefs.GetString("DeepLink", "");
            // Returns an empty string when no deep link has been saved.
            return data;
        }


    }




}
