-- Galravia.Mobile.Sdf: the device database that ships beside the program (SQLite behind the SqlServerCe stand-in).
-- The build makes it from this file. Column types are SQL Server CE type names.
CREATE TABLE BS_DEFINITION (FIRMNR smallint, FIRMDNMNR smallint, MOBILENR int, MACADDRS nvarchar(50), FIRMDB nvarchar(30));
CREATE TABLE BS_TERMINAL_VER (MAJDBVERS int, MINDBVERS int);
CREATE TABLE BS_TERMINAL_WORKINFO (MESSAGE_NUM smallint, WORKVALUE nvarchar(50));
CREATE TABLE BS_TERMINAL_LANG (MESSAGE_ID nvarchar(30), MESSAGE_NUM smallint, MESSAGE_01 nvarchar(100));
CREATE TABLE BS_TERMINAL_MESSAGES (CONTENT nvarchar(50), STATUS nvarchar(20), DATE_ datetime, RECORDCOUNT int);
CREATE TABLE BS_TRANSFER (ID int, REFERANSNR int, TABLENAME nvarchar(30), STATUS int);
CREATE TABLE BS_TERMINAL_TEMPLATE (LOGICALREF int, CODE nvarchar(20), EXPLANATION nvarchar(50), RIGHTS nvarchar(100));
CREATE TABLE BS_TERMINAL_USERS (LOGICALREF int, CODE nvarchar(20), PASSWORD nvarchar(20), TEMPLATECODE nvarchar(20), USERNR smallint);
CREATE TABLE BS_TERMINAL_USERRIGHTS (USERNR smallint, FIRMNR smallint, BRANCHS nvarchar(100), DEPARTS nvarchar(100), WHOUSES nvarchar(100));
CREATE TABLE BS_TERMINAL_CYPHCODE (USERNR smallint, ITEM smallint, ACSKEY nvarchar(20));
CREATE TABLE L_CAPIFIRM (NR smallint, NAME nvarchar(50), TITLE nvarchar(100), MAJVERSNR smallint);
CREATE TABLE L_CAPIPERIOD (NR smallint, FIRMNR smallint, BEGDATE datetime, ENDDATE datetime, PERLOCALCTYPE smallint, PERREPCURR smallint);
CREATE TABLE GNTOTCL (CARDREF int, TOTTYP int, DEBIT float, CREDIT float, BRANCH smallint);
CREATE TABLE GNTOTST (INVENNO smallint, STOCKREF int, ONHAND float, TEMPIN float, TEMPOUT float);
CREATE TABLE STLINE (LOGICALREF int, STFICHEREF int, STFICHELNNO smallint, INVOICEREF int, INVOICELNNO smallint, STOCKREF int, SOURCEINDEX smallint, IOCODE smallint, AMOUNT float, UINFO1 float, UINFO2 float, VAT float, PRICE float, TOTAL float, VATMATRAH float, UOMREF int, GLOBTRANS smallint, LINETYPE smallint, DISCPER float, PARENTLNREF int);
CREATE TABLE INVOICE (LOGICALREF int, TRCODE smallint, TIME_ int, DOCODE nvarchar(33), DATE_ datetime, ADDDISCOUNTS float, TOTALDISCOUNTED float, TOTALDISCOUNTS float, NETTOTAL float, TOTALVAT float, GENEXP1 nvarchar(51), GENEXP2 nvarchar(51), GROSSTOTAL float, CLIENTREF int, PAYDEFREF int, BRANCH smallint);
CREATE TABLE STFICHE (LOGICALREF int, INVOICEREF int, TRCODE smallint, FTIME int, SOURCEINDEX smallint, DESTINDEX smallint, DOCODE nvarchar(33), DATE_ datetime, ADDDISCOUNTS float, TOTALDISCOUNTED float, TOTALDISCOUNTS float, NETTOTAL float, TOTALVAT float, GENEXP1 nvarchar(51), GENEXP2 nvarchar(51), GROSSTOTAL float, CLIENTREF int, PAYDEFREF int, BRANCH smallint);
CREATE TABLE ORFICHE (LOGICALREF int, TRCODE smallint, TIME_ int, DOCODE nvarchar(33), DATE_ datetime, ADDDISCOUNTS float, TOTALDISCOUNTED float, TOTALDISCOUNTS float, NETTOTAL float, TOTALVAT float, GENEXP1 nvarchar(51), GENEXP2 nvarchar(51), GROSSTOTAL float, CLIENTREF int, PAYDEFREF int, BRANCH smallint);
CREATE TABLE ORFLINE (LOGICALREF int, ORDFICHEREF int, LINENO_ smallint, STOCKREF int, AMOUNT float, VAT float, PRICE float, TOTAL float, VATMATRAH float, UOMREF int, GLOBTRANS smallint, LINETYPE smallint, DISCPER float, PARENTLNREF int);
CREATE TABLE CLFICHE (LOGICALREF int, TRCODE smallint, DOCODE nvarchar(33), DATE_ datetime, TIME int, CREDIT float, GENEXP1 nvarchar(51), CLCARDREF int, BANKACCREF int);
CREATE TABLE CLFLINE (LOGICALREF int, SOURCEFREF int, MODULENR smallint, DOCODE nvarchar(33), CLIENTREF int);
CREATE TABLE KSLINES (LOGICALREF int, TRCODE smallint, DATE_ datetime, HOUR_ smallint, MINUTE_ smallint, AMOUNT float, LINEEXP nvarchar(51), CARDREF int, TRANSREF int);
CREATE TABLE PAYTRANS (LOGICALREF int, FICHEREF int, MODULENR smallint);
CREATE TABLE CSROLL (LOGICALREF int, TRCODE smallint, ROLLNO nvarchar(17), DATE_ datetime, TOTAL float, CARDREF int);
CREATE TABLE CSCARD (LOGICALREF int, OWING nvarchar(51), NEWSERINO nvarchar(25), DUEDATE datetime, BANKNAME nvarchar(51), CITY nvarchar(21), BNBRANCHNO nvarchar(17), BNACCOUNTNO nvarchar(25), TRNET float);
CREATE TABLE CSTRANS (LOGICALREF int, CSREF int, ROLLREF int);
CREATE TABLE SLTRANS (LOGICALREF int, STFICHEREF int);
CREATE TABLE BSVISIT (LOGICALREF int);
CREATE TABLE BSVISITLINE (LOGICALREF int, BSVISITREF int);
-- Tables that the object service announces or feeds.
CREATE TABLE ITEMS (LOGICALREF int, CODE nvarchar(25), NAME nvarchar(51), SPECODE nvarchar(11), STGRPCODE nvarchar(17), CYPHCODE nvarchar(11), VAT float, SELLVAT float, RETURNVAT float, UNITSETREF int, TRACKTYPE smallint, CARDTYPE smallint, CANCONFIGURE smallint);
CREATE TABLE PRCLIST (LOGICALREF int, CARDREF int, UOMREF int, PTYPE smallint, PRICE float, CURRENCY smallint, INCVAT smallint, CLIENTCODE nvarchar(17), CLSPECODE nvarchar(11), GRPREF int, PRIORITY smallint, ORDNR smallint, CYPHCODE nvarchar(11));
CREATE TABLE UNITBARCODE (ITEMREF int, UNITLINEREF int, VARIANTREF int, BARCODE nvarchar(25));
CREATE TABLE UNITSETL (LOGICALREF int, CODE nvarchar(11), UNITSETREF int, LINENR smallint);
CREATE TABLE VARIANT (LOGICALREF int, ITEMREF int, CODE nvarchar(25), NAME nvarchar(51));
CREATE TABLE ITMUNITA (ITEMREF int, UNITLINEREF int, LINENR smallint, CONVFACT1 float, CONVFACT2 float);
CREATE TABLE INVDEF (ITEMREF int, INVENNO smallint, ONHAND float);
CREATE TABLE CLCARD (LOGICALREF int, CODE nvarchar(17), DEFINITION_ nvarchar(51), SPECODE nvarchar(11), ADDR1 nvarchar(51), ADDR2 nvarchar(51), CITY nvarchar(21), TAXOFFICE nvarchar(21), ISPERSCOMP smallint, TAXNR nvarchar(15), TCKNO nvarchar(15));
CREATE TABLE PAYPLANS (LOGICALREF int, CODE nvarchar(17), DEFINITION_ nvarchar(51));
CREATE TABLE KSCARD (LOGICALREF int, CODE nvarchar(17));
CREATE TABLE BANKACC (LOGICALREF int, CODE nvarchar(17));
CREATE TABLE CAMPAIGN (LOGICALREF int, CODE nvarchar(25));
CREATE TABLE CMPGNLINE (LOGICALREF int, CAMPCARDREF int);
CREATE TABLE ROUTE (LOGICALREF int, CODE nvarchar(25));
CREATE TABLE ROUTETRS (LOGICALREF int, ROUTEREF int, CLIENTREF int);
CREATE TABLE BS_TERMINAL_NEWS (LOGICALREF int, NEWS nvarchar(250));
CREATE TABLE BS_FAVORITES (RELATEDCLCARDREF int, ITEMREF int);
CREATE TABLE L_CURRENCYLIST (CURTYPE smallint, CURCODE nvarchar(5), CURNAME nvarchar(30));
CREATE TABLE L_DAILYEXCHANGES (CRTYPE smallint, EDATE datetime, RATES1 float);
CREATE TABLE L_CAPIWHOUSE (FIRMNR smallint, NR smallint, NAME nvarchar(50));
-- Printers and form layouts (LINETYPE H header, E end, L lines, V VAT groups, S page totals; FIELDCONTENT F field, T text, D computed).
CREATE TABLE BS_TERMINAL_PRINTDEF (LOGICALREF int, DEFINITION_ nvarchar(50), COMPORT nvarchar(250), TURKISHFONT smallint);
CREATE TABLE BS_TERMINAL_FORMHEAD (LOGICALREF int, APPMODULE smallint, DOCIDEN smallint, FORMNAME nvarchar(50), PAGEWIDTH smallint, PAGEHEIGHT smallint);
CREATE TABLE BS_TERMINAL_FORMLINE (FORMREF int, PRINTING nvarchar(5), LINETYPE nvarchar(1), FIELDNAME nvarchar(50), FIELDCONTENT nvarchar(1), CONTENT nvarchar(10), ROWNR smallint, COLNR smallint, LENGHT smallint, ALIGN nvarchar(3));

INSERT INTO BS_DEFINITION VALUES (1, 1, 1, '', 'GALRAVIA');
INSERT INTO BS_TERMINAL_VER VALUES (3, 0);
INSERT INTO BS_TERMINAL_MESSAGES VALUES ('_ITEMS', 'RECEIPT', '1968-11-16 00:00:00', 0), ('_CLCARD', 'RECEIPT', '1968-11-16 00:00:00', 0),
('_CAMPAIGN', 'RECEIPT', '1968-11-16 00:00:00', 0), ('_NEWS', 'RECEIPT', '1968-11-16 00:00:00', 0), ('_ROUTE', 'RECEIPT', '1968-11-16 00:00:00', 0);
INSERT INTO BS_TERMINAL_WORKINFO VALUES (21, 'MANUEL'), (22, 'OTOMATIK'), (24, ''), (25, ''), (27, ''), (28, ''), (33, 'HAYIR'), (34, '27'), (35, 'HAYIR'), (41, 'Klasik'), (42, 'HAYIR');
INSERT INTO L_CAPIFIRM VALUES (1, 'GALRAVIA', 'Galravia Ticaret', 1);
INSERT INTO L_CAPIWHOUSE VALUES (1, 0, 'Merkez'), (1, 1, 'Depo');
INSERT INTO L_CURRENCYLIST VALUES (0, 'TL', 'Türk Lirası'), (1, 'USD', 'Amerikan Doları'), (20, 'EUR', 'Euro');
INSERT INTO L_CAPIPERIOD VALUES (1, 1, '2026-01-01 00:00:00', '2026-12-31 00:00:00', 0, 160);

INSERT INTO BS_TERMINAL_TEMPLATE VALUES (1, 'ADMIN', 'Tüm yetkiler', '?????????????????????????????????????????????'), (2, 'SATIS', 'Satış', '111111111111111111111110111111111111111111111');
INSERT INTO BS_TERMINAL_USERS VALUES (1, 'ADMIN', 'ADMIN', 'ADMIN', 0), (2, 'SATIS', '1234', 'SATIS', 1);
INSERT INTO BS_TERMINAL_LANG VALUES
('treeView1', 0, 'Stok'),
('treeView1', 1, 'Malzemeler'),
('treeView1', 2, 'Alım İrsaliyesi'),
('treeView1', 3, 'Satış İrsaliyesi'),
('treeView1', 4, 'Diğer Malzeme Fişleri'),
('treeView1', 5, 'İşlemler'),
('treeView1', 6, 'Ambar Sayım'),
('treeView1', 7, 'Barkod Basım'),
('treeView1', 8, 'Serbest Belge'),
('treeView1', 9, 'Cari Hesaplar'),
('treeView1', 10, 'Faturalar'),
('treeView1', 11, 'Alım Faturaları'),
('treeView1', 12, 'Satış Faturaları'),
('treeView1', 13, 'Fiyat Gör'),
('treeView1', 14, 'Siparişler'),
('treeView1', 15, 'Alınan Siparişler'),
('treeView1', 16, 'Verilen Siparişler'),
('treeView1', 17, 'Finans'),
('treeView1', 18, 'Cari Hesap Fişleri'),
('treeView1', 19, 'Nakit İşlemler'),
('treeView1', 20, 'Çek/Senet Bordroları'),
('treeView1', 21, 'Tanımlar'),
('treeView1', 22, 'Genel Ayarlar'),
('treeView1', 23, 'Kullanıcı Şablonları'),
('treeView1', 24, 'Çalışma Bilgileri'),
('treeView1', 25, 'Yazıcı Ayarları'),
('treeView1', 26, 'Form Öndeğer Atama'),
('treeView1', 27, 'Form Tasarım'),
('treeView1', 28, 'Kullanıcı Değiştirme'),
('treeView1', 29, 'Aktarım İşlemleri'),
('treeView1', 30, 'Veri Aktarımı Dışarı'),
('treeView1', 31, 'Veri Aktarımı İçeri'),
('treeView1', 32, 'Programdan Çıkış'),
('treeView1', 33, 'Raporlar'),
('treeView1', 34, 'Faaliyet Raporu'),
('treeView1', 35, 'Cari Hesap Hareket Dökümü'),
('treeView1', 36, 'Ayrıntılı Satış Raporu'),
('treeView1', 37, 'Satış Rotası'),
('treeView1', 38, 'Mesajlar');
INSERT INTO BS_TERMINAL_LANG VALUES
('MESSAGE', 3, 'Malzeme bulunamadı.'),
('MESSAGE', 4, 'Malzeme bilgileri okunamadı.'),
('MESSAGE', 23, 'Aktivasyon hatası: '),
('MESSAGE', 24, 'ADMIN kullanıcısı bu işlemi yapamaz.'),
('MESSAGE', 25, 'Bu işlem için yetkiniz yok.'),
('MESSAGE', 26, 'Aktarım otomatik yapılıyor.'),
('MESSAGE', 27, 'Belgeler gönderim için sıraya alındı.'),
('MESSAGE', 28, 'Kullanıcı kodu veya şifre hatalı.'),
('MESSAGE', 29, 'Programdan çıkılsın mı?'),
('MESSAGE', 30, 'Bilgi alımı başlatıldı.');
INSERT INTO BS_TERMINAL_PRINTDEF VALUES (1, 'Yazıcı 1', 'YAZICI1.txt', 0);
INSERT INTO BS_TERMINAL_FORMHEAD VALUES (1, 12, 8, 'Satış Faturası', 41, 26);
INSERT INTO BS_TERMINAL_FORMLINE VALUES
(1, 'EVET', 'H', 'FATURA', 'T', '', 1, 16, 10, 'SOL'),
(1, 'EVET', 'H', 'FAT_BELGENO', 'F', '', 2, 1, 16, 'SOL'),
(1, 'EVET', 'H', 'FAT_TARIH', 'F', 'TARIH', 2, 29, 12, 'SAG'),
(1, 'EVET', 'H', 'CAR_UNVAN', 'F', '', 3, 1, 40, 'SOL'),
(1, 'EVET', 'H', 'CAR_ADRES1', 'F', '', 4, 1, 40, 'SOL'),
(1, 'EVET', 'S', 'NAKLI_YEKUN', 'F', 'PARA', 5, 29, 12, 'SAG'),
(1, 'EVET', 'L', 'STOK_KODU', 'F', '', 6, 1, 8, 'SOL'),
(1, 'EVET', 'L', 'STOK_ADI', 'F', '', 6, 10, 14, 'SOL'),
(1, 'EVET', 'L', 'STOK_MIKTAR', 'F', '', 6, 25, 4, 'SAG'),
(1, 'EVET', 'L', 'STOK_TUTAR', 'F', 'PARA', 6, 30, 11, 'SAG'),
(1, 'EVET', 'S', 'SAYFA_TOPLAM', 'F', 'PARA', 18, 29, 12, 'SAG'),
(1, 'EVET', 'V', 'KDV_ORAN', 'F', '', 19, 1, 5, 'SOL'),
(1, 'EVET', 'V', 'KDV_MATRAH', 'F', 'PARA', 19, 7, 12, 'SAG'),
(1, 'EVET', 'V', 'KDV_TUTAR', 'F', 'PARA', 19, 29, 12, 'SAG'),
(1, 'EVET', 'E', 'TOPLAM', 'T', '', 22, 1, 10, 'SOL'),
(1, 'EVET', 'E', 'FAT_NET', 'F', 'PARA', 22, 29, 12, 'SAG'),
(1, 'EVET', 'E', 'YAZIYLA', 'D', 'YAZI', 23, 1, 40, 'SOL'),
(1, 'EVET', 'E', 'CAR_BAKIYE', 'D', '', 24, 1, 40, 'SOL');
