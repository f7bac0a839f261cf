/*
 * Menu screen that reads a product string from a text field and, when its button is pressed,
 * passes it to FB.Canvas.Pay with the inherited HandleResult as callback.
 */
namespace Facebook.Unity.Example
{
    using UnityEngine;

    internal class Pay : MenuBase
    {
        private string payProduct = string.Empty;

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref this.payProduct);

            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }
            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, this.HandleResult);
        }
    }
}
