<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the game's web API: the characters of an account. -->
<eveapi version="2">
  <currentTime>2026-12-14 12:00:00</currentTime>
  <result>
    <rowset name="characters" key="characterID" columns="name,characterID,corporationName,corporationID">
      <row name="Mira Solenne" characterID="90000101" corporationName="Halden Freight" corporationID="98000011" />
      <row name="Tavik Orr" characterID="90000102" corporationName="Ember Works" corporationID="98000012" />
    </rowset>
  </result>
  <cachedUntil>2026-12-14 13:00:00</cachedUntil>
</eveapi>
