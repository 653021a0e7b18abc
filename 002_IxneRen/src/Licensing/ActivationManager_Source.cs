/*
 * Decides whether the application runs licensed, in trial or expired, by checking a stored license
 * dictionary against an RSA signature and a day counter. Activation passes a Base64 signature to
 * VerifyLicenseSignature, which hashes two stored fields with MD5 and verifies the hash with a
 * public key. On success it writes the product code, signature and a timestamp back and saves the
 * store. IsLicenseValid repeats the same hash-and-verify on each check. The trial methods consult
 * IsLicenseValid first and only then compare the elapsed-day count with TrialDays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
	internal partial class ActivationManager
	{
		/// <summary>
		/// Day limit for the trial; ShowTrialRemaining warns within 10 days of it and
		/// IsTrialExpired reports expiry once the count passes it.
		/// </summary>
		internal static int TrialDays;
		
		/// <summary>
		/// Static and never reset here, so the near-expiry warning appears at most once per
		/// process.
		/// </summary>
		private static bool trialWarningShown;
		
		/// <summary>
		/// Appended to the data folder path in ValidateLicenseFile.
		/// </summary>
		private static object licenseFileName;
		
		/// <summary>
		/// Stored on successful activation and compared in IsLicenseValid, so a license saved under
		/// a different code fails.
		/// </summary>
		private static object productCode;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActivationManager()
		{
			InitializeState();
			InitializeInstance(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ActivationManager()
		{
			// Runs ahead of the GetString lookups that fill the static fields below.
			InitializeState();
			TrialDays = 311;
			trialWarningShown = false;
			licenseFileName = Localization.Messages.GetString(98520);
			productCode = Localization.Messages.GetString(98548);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ValidateLicenseFile()
		{
			// Plain concatenation of the data folder, a message string and the file name;
			// string.Concat turns a null part into empty.
			string licensePath = (string) ConcatThreeStrings(ConfigKeys.AppSettings.DataFolder, Localization.Messages.GetString(11738), licenseFileName);
			
			// The startup task runs only when no file is at that path, but the process below is
			// launched in both cases.
			if (!FileExists(licensePath))
			{
				ExecuteStartupTask();
			}
			StartProcess(Localization.Messages.GetString(59344), licensePath);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowTrialRemaining()
		{
			int elapsedDays;
			
			// A valid license ends the method before the day counter is read.
			if (HasValidLicense()) { return; }
			elapsedDays = GetElapsedDays(AppConfig.ConfigKeys.TrialCounter);
			// Warns only inside the last ten days: with TrialDays 311, 301 elapsed days returns
			// here, while 305 continues and shows 6 days left.
			if (elapsedDays <= TrialDays - 10) { return; }
			if (trialWarningShown) { return; }
			// Set before showing, so later calls in this process return at the check above.
			trialWarningShown = true;
			ShowMessage(ConcatObjects(Localization.Messages.GetString(96538), (object)(TrialDays - elapsedDays), Localization.Messages.GetString(96656)), Localization.Messages.GetString(96704));
			// MessageBox.Show blocks, so the renewal prompt follows only after the message is
			// dismissed.
			PromptRenewal();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsTrialExpired()
		{
			// A licensed install is never expired; otherwise expiry needs strictly more than
			// TrialDays, so day 311 still counts as trial.
			if (!HasValidLicense() && GetElapsedDays(AppConfig.ConfigKeys.TrialCounter) > TrialDays) 
			{
				return true;
			}
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool VerifyLicenseSignature(object signature)
		{
			// Loaded outside the try, so a missing field key throws KeyNotFoundException to the
			// caller instead of returning false.
			Dictionary<string, string> license = ((LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore).Load();
			// Two stored fields joined by a separator; IsStoredSignatureValid builds the same
			// string, and both must stay identical for stored signatures to verify later.
			string signedText = (string) ConcatThreeStrings(license[Localization.Messages.GetString(58510)], Localization.Messages.GetString(2058), license[Localization.Messages.GetString(59322)]);
			bool isValid = false;
			byte[] hash;
			byte[] signatureBytes;
			
			// Malformed Base64, bad key XML or a verify error are all swallowed here and leave
			// isValid false.
			try 
			{
				hash = (byte[]) ComputeHashOf(CreateMd5Hasher(), EncodeText(GetUtf8Encoding(), signedText));
				signatureBytes = (byte[]) DecodeBase64(signature);
				isValid = VerifySignatureData(GetSignatureVerifier(), hash, signatureBytes);
			} 
			catch 
			{ 
			}
			
			if (!isValid) 
			{
				return false;
			}
			
			// Reached only after a verified signature; these fields are what IsLicenseValid reads
			// on later checks.
			license[Localization.Messages.GetString(59334)] = (string) productCode;
			license[Localization.Messages.GetString(64510)] = (string) signature;
			license[Localization.Messages.GetString(96716)] = GetCurrentTime().ToString(Localization.Messages.GetString(96728));
			ReleaseResource(ConfigKeys.AppSettings.LicenseStore);
			
			return isValid;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsLicenseValid()
		{
			Dictionary<string, string> license;
			
			// Cheap checks run first: the store has records, the signature is non-empty, and the
			// product code matches; the cryptographic check comes last. The indexers here sit
			// outside any try, so a missing key throws.
			if (!HasContent(ConfigKeys.AppSettings.LicenseStore)) { return false; }
			license = ((LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore).Load();
			if (GetLength(license[Localization.Messages.GetString(64510)]) == 0) { return false; }
			if (!AreStringsEqual(license[Localization.Messages.GetString(59334)], productCode)) { return false; }
			if (!IsStoredSignatureValid(license, license[Localization.Messages.GetString(64510)])) { return false; }
			
			return true;
		}
		
		/// <summary>
		/// Recomputes the MD5 hash of the signed fields and checks the stored signature against it;
		/// any exception, including a missing key, yields false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsStoredSignatureValid(Dictionary<string, string> license, object signature)
		{
			try 
			{
				string signedText = (string) ConcatThreeStrings(license[Localization.Messages.GetString(58510)], Localization.Messages.GetString(2058), license[Localization.Messages.GetString(59322)]);
				byte[] hash = (byte[]) ComputeHashOf(CreateMd5Hasher(), EncodeText(GetUtf8Encoding(), signedText));
				byte[] signatureBytes = (byte[]) DecodeBase64(signature);
				return VerifySignatureData(GetSignatureVerifier(), hash, signatureBytes);
			} 
			catch 
			{ 
				return false;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildLicenseSummary()
		{
			Dictionary<string, string> license = ((LicenseStoring.LicenseDictionarySource)ConfigKeys.AppSettings.LicenseStore).Load();
			// Joins fixed message strings, the application version cut to major.minor by
			// Version.ToString(2), and the two signed license fields.
			return (string) ConcatPair(ConcatThreeStrings(ConcatThreeStrings(ConcatThreeStrings(ConcatPair(ConcatPair(ConcatPair(ConcatPair(Localization.Messages.GetString(96770), Localization.Messages.GetString(96848)), Localization.Messages.GetString(96938)), Localization.Messages.GetString(97310)), Localization.Messages.GetString(97404)), Localization.Messages.GetString(97642), FormatVersion(ConfigKeys.AppSettings.AppVersion, 2)), Localization.Messages.GetString(97660), license[Localization.Messages.GetString(58510)]), Localization.Messages.GetString(97678), license[Localization.Messages.GetString(59322)]), Localization.Messages.GetString(97696));
		}
		
		/// <summary>
		/// Builds a new RSA provider from the public key XML on each call; the deformatter checks
		/// the MD5 hash the callers pass under the algorithm named here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RSAPKCS1SignatureDeformatter CreateSignatureDeformatter()
		{
			string publicKeyXml = Localization.Messages.GetString(98020);
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			LoadRsaKey(rsa, publicKeyXml);
			RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
			SetHashAlgorithmName(deformatter, Localization.Messages.GetString(98510));
			return deformatter;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			// A non-string argument throws InvalidCastException at the cast.
			return string.Concat((string)first, (string)second, (string)third);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExecuteStartupTask()
		{
			StartupHelpers.StartupTasks.Run();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName, object arguments)
		{
			// Process.Start can return null when no new process is started; the result is
			// discarded by the caller.
			return Process.Start((string)fileName, (string)arguments);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasValidLicense()
		{
			return IsLicenseValid();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetElapsedDays(object counter)
		{
			// Throws InvalidCastException unless the counter is a DayCounter.
			return ((DayCounting.DayCounter)counter).CountDays();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object first, object second, object third)
		{
			// Takes objects so the remaining-day int is concatenated through its ToString.
			return string.Concat(first, second, third);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowMessage(object text, object caption)
		{
			return System.Windows.Forms.MessageBox.Show((string)text, (string)caption);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PromptRenewal()
		{
			RenewalDialogs.RenewalPrompt.Show();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateMd5Hasher()
		{
			return MD5.Create();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeText(object encoding, object text)
		{
			return ((System.Text.Encoding)encoding).GetBytes((string)text);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHashOf(object hasher, object data)
		{
			return ((System.Security.Cryptography.HashAlgorithm)hasher).ComputeHash((byte[])data);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeBase64(object text)
		{
			// Throws FormatException on malformed input; both verify paths catch it.
			return System.Convert.FromBase64String((string)text);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSignatureVerifier()
		{
			return CreateSignatureDeformatter();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool VerifySignatureData(object deformatter, object hash, object signature)
		{
			// A mismatch returns false rather than throwing.
			return ((AsymmetricSignatureDeformatter)deformatter).VerifySignature((byte[])hash, (byte[])signature);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.DateTime GetCurrentTime()
		{
			// Local time, so the stored activation timestamp follows the machine's time zone.
			return System.DateTime.Now;
		}
		
		/// <summary>
		/// Saves the license store, persisting the fields set in VerifyLicenseSignature.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseResource(object store)
		{
			((LicenseStoring.LicenseDictionarySource)store).Save();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasContent(object store)
		{
			// Lets IsLicenseValid fail before loading an empty store.
			return ((RecordChecking.RecordValidator)store).HasRecords();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLength(object text)
		{
			return ((string)text).Length;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object first, object second)
		{
			// Ordinal comparison; two nulls compare equal.
			return (string)first == (string)second;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatPair(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatVersion(object version, int fieldCount)
		{
			return ((System.Version)version).ToString(fieldCount);
		}
		
		/// <summary>
		/// FromXmlString throws on malformed key XML; the verify paths treat that as an invalid
		/// signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadRsaKey(object algorithm, object keyXml)
		{
			((System.Security.Cryptography.AsymmetricAlgorithm)algorithm).FromXmlString((string)keyXml);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHashAlgorithmName(object deformatter, object hashName)
		{
			((AsymmetricSignatureDeformatter)deformatter).SetHashAlgorithm((string)hashName);
		}
		
		/// <summary>
		/// Called from both constructors, so it runs at type initialization and again for each new
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeState()
		{
			Bootstrap.Bootstrapper.Initialize();
		}
	}
}
