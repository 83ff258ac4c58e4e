// Stands in for Unity IAP receipt validation (UnityEngine.Purchasing.Security) and the generated
// GooglePlayTangle/AppleTangle classes: the tangles hold no key, and the validator refuses every receipt.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public GooglePurchaseState purchaseState { get; }
		public string purchaseToken { get; }
	}

	public class AppleInAppPurchaseReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public string originalTransactionIdentifier { get; }
		public DateTime cancellationDate { get; }
		public int quantity { get; }
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

		// No key to check a signature with: every receipt is refused.
		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			throw new IAPSecurityException("receipt refused: the stand-in validator holds no key");
		}
	}

	public static class GooglePlayTangle { public static byte[] Data() { return new byte[0]; } }
	public static class AppleTangle { public static byte[] Data() { return new byte[0]; } }
}
