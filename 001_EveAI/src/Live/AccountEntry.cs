/*
 * Plain data for one character listed by an account request: its ID, its name and its
 * corporation's ID and name, with no logic.
 */
namespace EveAI.Live
{
	/// <summary>
	/// One character of an account.
	/// </summary>
	public class AccountEntry
	{
		private int characterID;
		private int corporationID;
		private string corporationName;
		private string name;

		/// <summary>
		/// This is the value an authenticated request sends as its characterID parameter, as the
		/// wallet test does with the first entry's ID.
		/// </summary>
		public int CharacterID
		{
			get { return characterID; }
			set { characterID = value; }
		}
		public int CorporationID
		{
			get { return corporationID; }
			set { corporationID = value; }
		}
		public string CorporationName
		{
			get { return corporationName; }
			set { corporationName = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
