<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the game's web API: the list of alliances. -->
<eveapi version="2">
  <currentTime>2026-12-14 12:00:00</currentTime>
  <result>
    <rowset name="alliances" key="allianceID" columns="name,shortName,allianceID,executorCorpID,memberCount,startDate">
      <row name="Northern Compact" shortName="NCPT" allianceID="99000001" executorCorpID="98000001" memberCount="412" startDate="2024-03-01 18:20:00" />
      <row name="Ember Syndicate" shortName="EMBR" allianceID="99000002" executorCorpID="98000002" memberCount="158" startDate="2025-07-15 09:05:00" />
      <row name="Drift Wardens" shortName="DRFT" allianceID="99000003" executorCorpID="98000003" memberCount="77" startDate="2026-01-30 21:45:00" />
      <row name="Quiet Harbor" shortName="QHBR" allianceID="99000004" executorCorpID="98000004" memberCount="12" startDate="2026-10-02 12:00:00" />
    </rowset>
  </result>
  <cachedUntil>2026-12-15 12:00:00</cachedUntil>
</eveapi>
