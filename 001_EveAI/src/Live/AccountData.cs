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

		/// <summary>
		/// Clearing first makes a repeated call replace the list instead of appending to it.
		/// </summary>
		protected override void ProcessXMLData(XmlNode resultNode)
		{
			data.Clear();

			XmlNode rowset = resultNode["rowset"];


			AccountEntry temp;
			// A missing or non-numeric attribute throws partway through, leaving the list partly
			// filled.
			foreach(XmlNode nd in rowset.ChildNodes)
			{
				temp = new AccountEntry();
				temp.CharacterID = int.Parse(nd.Attributes["characterID"].Value);
				temp.CorporationID = int.Parse(nd.Attributes["corporationID"].Value);
				temp.CorporationName = nd.Attributes["corporationName"].Value;
				temp.Name = nd.Attributes["name"].Value;
				data.Add(temp);
			}


		}



	}
}
