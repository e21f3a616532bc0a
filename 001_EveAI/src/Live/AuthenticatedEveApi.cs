using System;

namespace EveAI.Live
{
	/// <summary>
	/// A request that needs the account's credentials, sent as query parameters.
	/// </summary>
	public abstract class AuthenticatedEveApi : EveApi
	{
		private int userID;
		private string apiKey;
		private int characterID;

		public int UserID
		{
			get { return userID; }
			set { userID = value; }
		}
		public string ApiKey
		{
			get { return apiKey; }
			set { apiKey = value; }
		}
		public int CharacterID
		{
			get { return characterID; }
			set { characterID = value; }
		}

		protected override string Query
		{
			get { return "?userID=" + UserID + "&apiKey=" + Uri.EscapeDataString(ApiKey ?? "") + "&characterID=" + CharacterID; }
		}
	}
}
