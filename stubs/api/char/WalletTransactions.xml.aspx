<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the game's web API: the market transactions of a character's wallet. -->
<eveapi version="2">
  <currentTime>2026-12-14 12:00:00</currentTime>
  <result>
    <rowset name="transactions" key="transactionID" columns="transactionDateTime,transactionID,quantity,typeName,typeID,price,clientID,clientName,stationID,stationName,transactionType,transactionFor">
      <row transactionDateTime="2026-12-13 20:15:00" transactionID="1000000003" quantity="4" typeName="Armor Plate" typeID="20" price="9150.50" clientID="90000201" clientName="Orin Vale" stationID="601" stationName="Halden I - Trade Hub" transactionType="sell" transactionFor="personal" />
      <row transactionDateTime="2026-12-13 18:02:00" transactionID="1000000002" quantity="2000" typeName="Tritanium" typeID="1" price="2.10" clientID="90000202" clientName="Sela Brant" stationID="601" stationName="Halden I - Trade Hub" transactionType="buy" transactionFor="personal" />
      <row transactionDateTime="2026-12-12 09:40:00" transactionID="1000000001" quantity="1" typeName="Nanotransistors" typeID="16" price="7900.00" clientID="90000203" clientName="Dace Morrow" stationID="603" stationName="Ostra IV - Refinery" transactionType="buy" transactionFor="personal" />
    </rowset>
  </result>
  <cachedUntil>2026-12-14 13:00:00</cachedUntil>
</eveapi>
