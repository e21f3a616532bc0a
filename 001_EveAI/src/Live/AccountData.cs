/*
 * Reads the characters on an account from /account/Characters.xml.aspx, turning each rowset child
 * into an AccountEntry. Before that it clears the list, so each parse replaces the earlier rows.
 */
using System.Collections.Generic;
using System.Xml;

namespace EveAI.Live
{
	public class AccountData : AuthenticatedEveApi
	{
		private List<AccountEntry> data = new List<AccountEntry>();

		public List<AccountEntry> Data
		{
			get { return data; }
		}

		protected override string RelativePath
		{
			get { return "/account/Characters.xml.aspx"; }
		}

		protected override void ProcessXMLData(XmlNode resultNode)
		{
			data.Clear();

			XmlNode rowset = resultNode["rowset"];


			AccountEntry entry;
			// Each row needs all four attributes: a missing one makes .Value throw, and a
			// non-numeric ID makes int.Parse throw, which leaves data only partly filled.
			foreach(XmlNode nd in rowset.ChildNodes)
			{
				entry = new AccountEntry();
				entry.CharacterID = int.Parse(nd.Attributes["characterID"].Value);
				entry.CorporationID = int.Parse(nd.Attributes["corporationID"].Value);
				entry.CorporationName = nd.Attributes["corporationName"].Value;
				entry.Name = nd.Attributes["name"].Value;
				data.Add(entry);
			}


		}



	}
}
