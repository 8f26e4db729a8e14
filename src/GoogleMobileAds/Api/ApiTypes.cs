/*
 * Enums for ad position, user gender, native ad type and purchase outcomes, plus interfaces for
 * custom and default in-app purchase handling.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	/// <summary>
	/// A purchase exposes its product id and takes its outcome back through RecordResolution.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		string ProductId { get; }

		void RecordResolution (PurchaseResolutionType resolution);
	}

	public interface ICustomInAppPurchaseProcessor
	{
		void ProcessInAppPurchase (ICustomInAppPurchase purchase);
	}

	public interface IDefaultInAppPurchaseProcessor
	{
		void ProcessCompletedInAppPurchase (IInAppPurchaseResult result);

		bool IsValidPurchase (string sku);

		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult
	{
		string ProductId { get; }

		void FinishPurchase ();
	}

	public enum NativeAdType
	{
		CustomTemplate
	}

	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
