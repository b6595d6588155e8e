-- The object service stand-in's own data: announcements per device, received documents, and the tables it serves
-- (the device's columns, plus CHANGEDATE for the change feeds _ITEMS, _CLCARD, _CAMPAIGN, _NEWS, _ROUTE).
CREATE TABLE IF NOT EXISTS ANNOUNCE (MACHINE_ID nvarchar(50), CONTENT nvarchar(50), STATUS nvarchar(20), MOBILENR int, FIRMNR smallint, FIRMDNMNR smallint);
CREATE TABLE IF NOT EXISTS DOCUMENTS (ID integer PRIMARY KEY, MACHINE_ID nvarchar(50), TABLE_NAME nvarchar(30), LOGICALREF int, BODY ntext);
CREATE TABLE IF NOT EXISTS ITEMS (LOGICALREF int, CODE nvarchar(25), NAME nvarchar(51), SPECODE nvarchar(11), STGRPCODE nvarchar(17), CYPHCODE nvarchar(11), VAT float, SELLVAT float, RETURNVAT float, UNITSETREF int, TRACKTYPE smallint, CARDTYPE smallint, CANCONFIGURE smallint, CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS PRCLIST (LOGICALREF int, CARDREF int, UOMREF int, PTYPE smallint, PRICE float, CURRENCY smallint, INCVAT smallint, CLIENTCODE nvarchar(17), CLSPECODE nvarchar(11), GRPREF int, PRIORITY smallint, ORDNR smallint, CYPHCODE nvarchar(11), CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS UNITBARCODE (ITEMREF int, UNITLINEREF int, VARIANTREF int, BARCODE nvarchar(25), CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS UNITSETL (LOGICALREF int, CODE nvarchar(11), UNITSETREF int, LINENR smallint);
CREATE TABLE IF NOT EXISTS ITMUNITA (ITEMREF int, UNITLINEREF int, LINENR smallint, CONVFACT1 float, CONVFACT2 float, CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS INVDEF (ITEMREF int, INVENNO smallint, ONHAND float, CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS CLCARD (LOGICALREF int, CODE nvarchar(17), DEFINITION_ nvarchar(51), SPECODE nvarchar(11), ADDR1 nvarchar(51), ADDR2 nvarchar(51), CITY nvarchar(21), TAXOFFICE nvarchar(21), ISPERSCOMP smallint, TAXNR nvarchar(15), TCKNO nvarchar(15), CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS CAMPAIGN (LOGICALREF int, CODE nvarchar(25), CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS CMPGNLINE (LOGICALREF int, CAMPCARDREF int, CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS ROUTE (LOGICALREF int, CODE nvarchar(25), CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS ROUTETRS (LOGICALREF int, ROUTEREF int, CLIENTREF int, CHANGEDATE datetime);
CREATE TABLE IF NOT EXISTS BS_TERMINAL_NEWS (LOGICALREF int, NEWS nvarchar(250), CHANGEDATE datetime);
-- Serial numbers of firm 1, period 1, for the device's remote queries.
CREATE TABLE IF NOT EXISTS LG_1_1_SERILOTN (LOGICALREF int, ITEMREF int, CODE nvarchar(25), SLTYPE smallint, STATE smallint);
CREATE TABLE IF NOT EXISTS LG_1_1_SLTRANS (LOGICALREF int, STFICHEREF int, STTRANSREF int, INTRANSREF int, INSLTRANSREF int, INSLAMOUNT float, LINENR smallint, ITEMREF int, DATE_ datetime, IOCODE smallint, INVENNO smallint, FICHETYPE smallint, SLTYPE smallint, SLREF int, LOCREF int, MAINAMOUNT float, UOMREF int, AMOUNT float, REMAMOUNT float, REMLNUNITAMNT float, UINFO1 float, UINFO2 float, EXPDATE datetime, OUTCOST float);
-- Customer balances of firm 1, period 1, for the device's printed online balance (CARI_BAKIYE_ONLINE).
CREATE TABLE IF NOT EXISTS LG_1_CLCARD (LOGICALREF int, CODE nvarchar(17));
CREATE TABLE IF NOT EXISTS LV_1_1_GNTOTCL (CARDREF int, TOTTYP int, DEBIT float, CREDIT float, BRANCH smallint);
