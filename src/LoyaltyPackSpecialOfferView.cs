/*
 * Switches a special offer view to its alternate layout and fills in its alternate description
 * text. ConfigureViewForABTest hides the normal pivot, shows the alternate one and moves the
 * sales, content and old price labels into new containers. SetupABTestDescription then builds a
 * coin headline and a content sentence from items gathered by FillContentDescription.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoyaltyPackSpecialOfferView : SpecialOfferView
{
	[SerializeField]
	[Header("Normal")]
	private GameObject normalPivot;
	[Header("ABTest")]
	[SerializeField]
	private GameObject abTestPivot;
	[SerializeField]
	private Transform salesDescriptionABTestContainer;
	[SerializeField]
	private Transform contentDescriptionABTestContainer;
	[SerializeField]
	private Transform priceTagABTestContainer;
	[SerializeField]
	private UIFontStyle contentDescriptionFontStyle;

	protected override void ConfigureViewForABTest()
	{
		normalPivot.SetActive(false);
		abTestPivot.SetActive(true);

		// Passing false keeps the label's local values, so its position is zeroed next to centre
		// it in the new container.
		salesDescriptionLabel.transform.SetParent(salesDescriptionABTestContainer, false);
		salesDescriptionLabel.transform.localPosition = Vector3.zero;
		salesDescriptionLabel.Size = salesDescriptionABTestContainer.GetComponent<UIElement>().Size;

		contentDescriptionLabel.transform.SetParent(contentDescriptionABTestContainer, false);
		contentDescriptionLabel.transform.localPosition = Vector3.zero;
		contentDescriptionLabel.Size = contentDescriptionABTestContainer.GetComponent<UIElement>().Size;
		contentDescriptionLabel.fontStyle = contentDescriptionFontStyle;

		oldPriceText.transform.SetParent(priceTagABTestContainer, false);
		oldPriceText.transform.localPosition = Vector3.zero;
	}

	protected override void SetupABTestDescription()
	{
		if (salesDescriptionLabel != null)
		{
			salesDescriptionLabel.text = string.Format(L.Get("{0} Coins"), offer.PurchaseCoinsAmount);
		}

		List<string> textList = new List<string>() { "+" };
		List<object> contentList = new List<object>();
		FillContentDescription(textList, contentList, offer.PurchaseCoinsAmount);

		// Add and
		for (int i = 2; i < textList.Count; i += 2)
		{
			// Inserts "and" at each even index as the list grows, so ["+", x, y, z] becomes ["+",
			// x, "and", y, "and", z].
			textList.Insert(i, "and");
		}
		textList.Add("for FREE!");

		var textWithTag = L.Get(ConstructDescriptionText(textList, " "));
		// The joined template is localized first, then its placeholders take the content values in
		// list order.
		contentDescriptionLabel.text = string.Format(textWithTag, contentList.ToArray());
	}
}
