// Stand-in for InAppCore, the in-app billing plug-in, a billing service: it lists the store's products
// and answers every purchase unpaid; only a test's own call may make it answer paid.
using System;
using System.Collections.Generic;

public class InAppProduct
{
	public string id;
	public string price;
}

public class InAppCore
{
	static bool answerPaid;

	// For tests only.
	public static void SetAnswerPaidForTests(bool paid) { answerPaid = paid; }

	// The store's six products, in tier order.
	public static List<InAppProduct> getProductList()
	{
		List<InAppProduct> products = new List<InAppProduct>();
		string[] prices = { "$0.99", "$1.99", "$4.99", "$9.99", "$19.99", "$49.99" };
		for (int i = 0; i < prices.Length; i++)
			products.Add(new InAppProduct { id = "tier" + (i + 1) + "_cups", price = prices[i] });
		return products;
	}

	public static void buyProduct(int index, Action<bool> onResult)
	{
		onResult(answerPaid);
	}
}
