/*
 * Wallet transaction request differing from its base only in request path.
 */
namespace EveAI.Live
{
	public class CharWalletTransaction : WalletTransaction
	{
		protected override string RelativePath {
			get { return @"/char/WalletTransactions.xml.aspx"; }
		}
	}
}
