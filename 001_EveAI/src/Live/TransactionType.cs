/*
 * Kind of a wallet transaction; zero means unknown.
 */
namespace EveAI.Live
{
	public enum TransactionType { Unknown = 0, Buy = 1, Sell = 2 }
}
