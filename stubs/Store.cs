// Stand-in for the app store's purchase service: it sells nothing and answers unpaid. Only a
// test's own call may set paid.
using System;

public static class Store {
	public static bool paid;

	// Buys the product by name; true when it was paid.
	public static bool Purchase (string product)
	{
		Console.WriteLine ("store: " + product + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
