/*
 * Parses the result of a wallet-transaction request into WalletTransactionEntry objects. EveApi
 * hands ProcessXMLData the result element, and each child node of its first rowset becomes one
 * entry in Data.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EveAI.Live
{
	/// <summary>
	/// The transactions of a wallet; a subclass gives the path of whose wallet it is.
	/// </summary>
	public abstract class WalletTransaction : AuthenticatedEveApi
	{
		private List<WalletTransactionEntry> data = new List<WalletTransactionEntry>();

		public List<WalletTransactionEntry> Data
		{
			get { return data; }
		}

		protected override void ProcessXMLData(XmlNode resultNode)
		{
			// Clearing first makes each read replace the list instead of appending to it; an error
			// answer never reaches this method, so Data keeps its old rows.
			data.Clear();

			WalletTransactionEntry entry;
			foreach(XmlNode nd in resultNode["rowset"].ChildNodes)
			{
				entry = new WalletTransactionEntry();
				entry.TransactionDateTime = DateTime.Parse(nd.Attributes["transactionDateTime"].Value, EveApi.transferCulture);
				entry.TransactionID = long.Parse(nd.Attributes["transactionID"].Value);
				entry.Quantity = int.Parse(nd.Attributes["quantity"].Value);
				entry.TypeName = nd.Attributes["typeName"].Value;
				entry.TypeID = int.Parse(nd.Attributes["typeID"].Value);
				// Price and date use the invariant culture, so a price such as 9150.5 parses the
				// same on any machine; the integer fields use the current culture.
				entry.Price = double.Parse(nd.Attributes["price"].Value, EveApi.transferCulture);
				entry.ClientName = nd.Attributes["clientName"].Value;
				entry.StationName = nd.Attributes["stationName"].Value;
				// A value other than buy or sell matches no case and leaves TransactionType at its
				// default.
				switch(nd.Attributes["transactionType"].Value)
				{
					case "buy":
						entry.TransactionType = TransactionType.Buy;
						break;
					case "sell":
						entry.TransactionType = TransactionType.Sell;
						break;
				}
				data.Add(entry);
			}
		}
	}
}
