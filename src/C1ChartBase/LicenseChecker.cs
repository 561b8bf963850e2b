/*
 * Wraps LicenseManager validation for a type and keeps the resulting flags. A checker counts as
 * licensed until Validate decides otherwise, and it holds the validated license until
 * ReleaseLicense disposes it.
 */
using System.ComponentModel;
using System.Security.Permissions;

namespace C1.Win.C1ChartBase
{
	internal class LicenseChecker
	{
		bool isLicensed = true;
		string licenseMode = "none";
		private License license;
		private bool isEvaluation;

		internal LicenseChecker(){}
		
		internal LicenseChecker(bool licensed)
		{
			this.isLicensed = licensed;
		}

		internal LicenseChecker(string mode)
		{
			this.licenseMode = mode;
		}

		internal bool IsLicensed { get {return this.isLicensed;} }

		internal bool IsEvaluation { get {return isEvaluation;} }

		internal void Validate(System.Type type, object instance)
		{
			ReflectionPermission permission = new ReflectionPermission(PermissionState.Unrestricted);
			permission.Assert();
			license = LicenseManager.Validate(type, instance);
			if (license != null) 
			{
				// The license key is parsed, and isLicensed becomes true only when the parsed info
				// matches one of two kinds; isEvaluation is copied from the same info.
				ProviderLicenseInfo info = ProviderInfo.a(license.LicenseKey);
				this.isLicensed = info.b.Equals(LicenseKinds.b) || info.b.Equals(LicenseKinds.a);
				isEvaluation = info.i;
			}
			else
			{
				// A null license from the manager still leaves the checker licensed.
				this.isLicensed = true;
			}
		}

		internal string GetLicenseMode() {return this.licenseMode;}

		internal void ReleaseLicense()
		{
			if (license != null) 
			{
				this.license.Dispose();
				this.license = null;
			}
		}
	}
}
