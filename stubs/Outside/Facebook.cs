// Stand-in for Facebook's Unity SDK: FB.Canvas.Pay and its result types, and the SDK example's
// MenuBase (GetGui, Button, LabelAndTextField, HandleResult). Plain: Pay answers unpaid with a
// cancelled result naming the product; MenuBase keeps the last response for display. The host sets
// TypedText and PressedButton for the next OnGUI.
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}
	public interface IPayResult : IResult { }

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	sealed class PayResult : IPayResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
	}

	public static class FB
	{
		public static class Canvas
		{
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
				int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null,
				FacebookDelegate<IPayResult> callback = null)
			{
				Debug.Log("FB.Canvas.Pay " + product + " " + action + " x" + quantity);
				callback?.Invoke(new PayResult
				{
					Cancelled = true,
					RawResult = "{\"product\":\"" + product + "\",\"action\":\"" + action + "\",\"quantity\":" + quantity + ",\"cancelled\":true}"
				});
			}
		}
	}
}

namespace Facebook.Unity.Example
{
	public abstract class MenuBase : MonoBehaviour
	{
		public static string TypedText, PressedButton;
		public string Fields = "", LastResponse = "";

		protected abstract void GetGui();

		void OnGUI()
		{
			Fields = "";
			GetGui();
		}

		protected void LabelAndTextField(string label, ref string text)
		{
			if (TypedText != null) { text = TypedText; TypedText = null; }
			Fields += label + text + "\n";
		}

		protected bool Button(string label)
		{
			Fields += "[" + label + "]\n";
			if (PressedButton != label) return false;
			PressedButton = null;
			return true;
		}

		protected void HandleResult(IResult result)
		{
			LastResponse = result == null ? "Null Response" : (result.Cancelled ? "Cancelled - " : "Success - ") + result.RawResult;
			Debug.Log(LastResponse);
		}
	}
}
