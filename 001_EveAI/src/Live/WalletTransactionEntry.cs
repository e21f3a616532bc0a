/*
 * One row of a wallet-transaction answer: when it happened, which item type and how many, at what
 * price, with which client, at which station, and whether it was a buy or a sell. It is plain
 * settable data.
 */
using System;

namespace EveAI.Live
{
	public class WalletTransactionEntry
	{
		/// <summary>
		/// Parsed without zone information, so it holds the answer's time as written, with Kind
		/// unspecified.
		/// </summary>
		private DateTime transactionDateTime;
		/// <summary>
		/// A long, matching the long.Parse that fills it; the other IDs are int.
		/// </summary>
		private long transactionID;
		private int quantity;
		private string typeName;
		private int typeID;
		private double price;
		private string clientName;
		private string stationName;
		private TransactionType transactionType;

		public DateTime TransactionDateTime
		{
			get { return transactionDateTime; }
			set { transactionDateTime = value; }
		}
		public long TransactionID
		{
			get { return transactionID; }
			set { transactionID = value; }
		}
		public int Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		public string TypeName
		{
			get { return typeName; }
			set { typeName = value; }
		}
		public int TypeID
		{
			get { return typeID; }
			set { typeID = value; }
		}
		public double Price
		{
			get { return price; }
			set { price = value; }
		}
		public string ClientName
		{
			get { return clientName; }
			set { clientName = value; }
		}
		public string StationName
		{
			get { return stationName; }
			set { stationName = value; }
		}
		public TransactionType TransactionType
		{
			get { return transactionType; }
			set { transactionType = value; }
		}
	}
}
