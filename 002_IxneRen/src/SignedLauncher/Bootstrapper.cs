namespace SignedLauncher
{
	// The licence and trial check under the names its callers use: the book load (DatabaseMigrator), the
	// end-user form and the flow book. Each member is ActivationManager's own check.
	public class Bootstrapper
	{
		// True only for a copy whose stored licence signature verifies.
		public static bool IsConfigValid()
		{
			return Licensing.ActivationManager.IsLicenseValid();
		}

		// The trial warning of the last ten days, once a session.
		public static void ShowCountdown()
		{
			Licensing.ActivationManager.ShowTrialRemaining();
		}

		// The trial's length in days once an unlicensed copy has passed it, else 0 (the book loads).
		public static int GetCountLimit()
		{
			return Licensing.ActivationManager.IsTrialExpired() ? Licensing.ActivationManager.TrialDays : 0;
		}
	}
}
