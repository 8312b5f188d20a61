namespace BaseApplicationClasses.Helpers
{
    using System;
    using System.Security.Cryptography;

    using BaseApplicationClasses.Helpers.Lexcises;
    using BaseApplicationClasses.ViewModels;

    using BaseLib;
    using BaseLib.Project_features.Lexcises;

    /// <summary>
    /// Проверка лицензии при запуске программы.
    /// </summary>
    public static class BaseHelper
    {
        /// <summary>
        /// Checks the licence of this installation: it must be there with its signature, be signed
        /// by the key the program knows (InitializeInfo.OpenKey), be given to this installation and,
        /// where it is bound, to this computer, and be within its dates. A valid licence fills
        /// AppManager.CommonInfo with what it grants and gives null; otherwise the reason for a new
        /// licence is returned and CommonInfo is left as it is.
        /// </summary>
        /// <param name="lexcise">The licence read, null when there is none or it can't be trusted.</param>
        public static RequestReasons? CheckAndSetData(out Lexcise lexcise)
        {
            lexcise = null;
            // A licence kept under the program's former folder name is taken over once.
            if (!LexciseManager.HasLicense() || !SignatureManager.HasSignature())
                if (!LexciseLoadManager.CopyLexcise())
                    return RequestReasons.FirstTime;

            if (!IsSignatureValid(LexciseManager.GetLicenseBytes(), SignatureManager.GetSignatureBytes()))
                return RequestReasons.IncorrectSignature;

            var info = LexciseManager.GetLexcise();
            if (info == null || info.PublicData.InstallationId != AppManager.InitializeInfo.InstallationId)
                return RequestReasons.IncorrectSignature;
            lexcise = info;

            var restriction = info.RestrictionData;
            if (restriction.CheckHardwareBinding &&
                HardwareManager.GetHardwareId(info.PublicData.InstallationId.ToString()) != restriction.HardwareId)
                return RequestReasons.IncorrectHardWareValues;

            if (IsOverdue(restriction, DateTime.Now.Date))
                return RequestReasons.Overdue;

            SetData(info);
            return null;
        }

        /// <summary>
        /// The signature is the RSA (SHA-256) signature of the licence file's bytes.
        /// </summary>
        private static bool IsSignatureValid(byte[] license, byte[] signature)
        {
            if (license == null || signature == null || AppManager.InitializeInfo == null ||
                string.IsNullOrEmpty(AppManager.InitializeInfo.OpenKey))
                return false;
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(AppManager.InitializeInfo.OpenKey);
                    return rsa.VerifyData(license, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't check signature of license!");
                return false;
            }
        }

        /// <summary>
        /// A licence with dates is overdue past its end date, or past its months of use counted
        /// from the installation (or from the licence's issue, whichever is earlier); a date before
        /// the last entry with the same licence means the clock was set back. The entry is
        /// remembered when the licence holds.
        /// </summary>
        private static bool IsOverdue(Restriction restriction, DateTime today)
        {
            if (!restriction.EndDate.HasValue && !restriction.UseDurationPeriodM.HasValue)
                return false;
            if (restriction.LexciseId == LastEnterHelper.GetLastId() && today < LastEnterHelper.GetLastDate())
                return true;
            if (restriction.EndDate.HasValue && restriction.EndDate.Value.Date < today)
                return true;
            if (restriction.UseDurationPeriodM.HasValue)
            {
                var start = restriction.GenerateDate.Date;
                var installDate = LastEnterHelper.GetLastInstallDate();
                if (installDate.HasValue && installDate.Value.Date < start)
                    start = installDate.Value.Date;
                if (start.AddMonths(restriction.UseDurationPeriodM.Value) < today)
                    return true;
            }
            LastEnterHelper.SetLastId(restriction.LexciseId);
            LastEnterHelper.SetLastDate(today);
            return false;
        }

        private static void SetData(Lexcise lexcise)
        {
            var info = AppManager.CommonInfo;
            info.CompanyName = lexcise.PublicData.CompanyName;
            info.VesselName = lexcise.PublicData.VesselName;
            info.VesselNumber = lexcise.PublicData.VesselNumber;
            info.VesselFlag = lexcise.PublicData.VesselFlag;
            info.IsDemo = lexcise.RestrictionData.IsDemo;
            info.DisallowSMS = lexcise.RestrictionData.DisallowSMS;
            info.DisallowMRV = lexcise.RestrictionData.DisallowMRV;
            info.DisallowHSEQ = lexcise.RestrictionData.DisallowHSEQ;
            info.DisallowEQUIPAGE = lexcise.RestrictionData.DisallowEquipage;
            info.CanManageSolbeniaTemplates = lexcise.RestrictionData.CanManageSolbeniaTemplates;
        }
    }
}
