<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the game's web API: the sovereignty of the solar systems of stubs/data. -->
<eveapi version="2">
  <currentTime>2026-12-14 12:00:00</currentTime>
  <result>
    <rowset name="solarSystems" key="solarSystemID" columns="solarSystemID,allianceID,constellationSovereignty,sovereigntyLevel,factionID,solarSystemName">
      <row solarSystemID="101" allianceID="0" constellationSovereignty="0" sovereigntyLevel="0" factionID="0" solarSystemName="Halden" />
      <row solarSystemID="102" allianceID="0" constellationSovereignty="0" sovereigntyLevel="0" factionID="0" solarSystemName="Morrow" />
      <row solarSystemID="103" allianceID="0" constellationSovereignty="0" sovereigntyLevel="0" factionID="0" solarSystemName="Pell" />
      <row solarSystemID="104" allianceID="0" constellationSovereignty="0" sovereigntyLevel="0" factionID="0" solarSystemName="Ostra" />
      <row solarSystemID="105" allianceID="99000001" constellationSovereignty="0" sovereigntyLevel="2" factionID="0" solarSystemName="Tarsis" />
      <row solarSystemID="106" allianceID="99000001" constellationSovereignty="1" sovereigntyLevel="3" factionID="0" solarSystemName="Vael" />
      <row solarSystemID="107" allianceID="99000002" constellationSovereignty="0" sovereigntyLevel="1" factionID="0" solarSystemName="Kor" />
      <row solarSystemID="108" allianceID="99000003" constellationSovereignty="0" sovereigntyLevel="4" factionID="0" solarSystemName="Drusk" />
    </rowset>
  </result>
  <cachedUntil>2026-12-14 13:00:00</cachedUntil>
</eveapi>
