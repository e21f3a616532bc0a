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
			data.Clear();

			WalletTransactionEntry temp;
			foreach(XmlNode nd in resultNode["rowset"].ChildNodes)
			{
				temp = new WalletTransactionEntry();
				temp.TransactionDateTime = DateTime.Parse(nd.Attributes["transactionDateTime"].Value, EveApi.transferCulture);
				temp.TransactionID = long.Parse(nd.Attributes["transactionID"].Value);
				temp.Quantity = int.Parse(nd.Attributes["quantity"].Value);
				temp.TypeName = nd.Attributes["typeName"].Value;
				temp.TypeID = int.Parse(nd.Attributes["typeID"].Value);
				temp.Price = double.Parse(nd.Attributes["price"].Value, EveApi.transferCulture);
				temp.ClientName = nd.Attributes["clientName"].Value;
				temp.StationName = nd.Attributes["stationName"].Value;
				switch(nd.Attributes["transactionType"].Value)
				{
					case "buy":
						temp.TransactionType = TransactionType.Buy;
						break;
					case "sell":
						temp.TransactionType = TransactionType.Sell;
						break;
				}
				data.Add(temp);
			}
		}
	}
}
