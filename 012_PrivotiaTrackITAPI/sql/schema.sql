-- Track-IT database as it stood before CDatabase.Upgrade's first step (the version before 5.1),
-- with the rows a new database holds. Load it into an empty database; CDatabase.Initialize then
-- answers that an upgrade is needed and CDatabase.Upgrade brings it to version 12 (every other
-- table, the DBSETUP trial row and the security groups come from the upgrade itself).
-- Column sets and their order follow the upgrade's "INSERT INTO TEMPTABLE ... SELECT * FROM X"
-- and RecreateTable lines; ids below 100 are internal rows, user data starts at 100 (NEXTID).

CREATE TABLE VERSION (VERSION float, [DESC] char(250))
GO
CREATE TABLE NEXTID (ACTEXP int, ADDRESS int, ASSIGN int, INVOICE int, PAYMENT int, CLIENT int, EMPLOYEE int, ESTEXP int, [GROUP] int, NOTES int, OVERTIME int, PHONE int, PROJECT int, RATE int, RATEASS int, REGION int, REPORT int, SECURITY int, TASK int, TRANS int, VERSION int)
GO
CREATE TABLE PREFS (TRACKBY char(1), NEWPROJECT char(1), SHORTNAME char(1), ASSIGN char(1), PATH char(700), [GLOBAL] char(1), APPROVE char(1), IMPEXP char(1), TELNUM char(20), ITEEMP char(20), ITEEMPS char(20), ITETEA char(20), ITETEAS char(20), ITETAS char(20), ITETASS char(20), ITEPRO char(20), ITEPROS char(20), ITECLI char(20), ITECLIS char(20), ITEREC char(20), ITERECS char(20), ITEEXP char(20), ITEEXPS char(20), ITEREG char(20), ITEREGS char(20), ITERAT char(20), ITERATS char(20), STAEST char(20), STAQUO char(20), STAACT char(20), STAREJ char(20), STATER char(20), STAFIN char(20), BBYFIX char(20), BBYACT char(20), BBYEST char(20), APPSEC char(1))
GO
CREATE TABLE COMPANY (NAME char(100), MAISTREET char(250), MAICITY char(250), MAISTATE char(250), MAICODE char(50), ACTSTREET char(250), ACTCITY char(250), ACTSTATE char(250), ACTCODE char(50), PHONE char(20), FAX char(20), NUM1 char(20), NUM2 char(20), NUM3 char(20), EMAIL1 char(250), EMAIL2 char(250), EMAIL3 char(250), URL1 char(250), URL2 char(250), URL3 char(250))
GO
CREATE TABLE SECURITY (ID int PRIMARY KEY, NAME char(100))
GO
CREATE TABLE EMPLOYEE (ID int PRIMARY KEY, [LAST] char(50), [FIRST] char(50), [GROUP] int, SOFTWARE char(1), WAGE int, CHARGE int, [START] datetime, [END] datetime, SECURITY int, USERID char(40), PASSWORD char(40), EMAIL char(100), DAYS float, HOURS float, ARCHIVE char(1), OUTSIDE char(40))
GO
CREATE TABLE [GROUP] (ID int PRIMARY KEY, TYPE char(1), NAME char(100), [DESC] char(250), LEADER int, EFFDATE datetime, ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE REGION (ID int, NAME char(50), [DESC] char(250), LABOR float, GOODS float, ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE CLIENT (ID int PRIMARY KEY, REGION int, NAME char(250), ACR char(20), CONTACT char(250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE PROJECT (ID int PRIMARY KEY, CLIENT int, NAME char(250), LEADER int, [DESC] char(250), STATUS char(1), [GROUP] int, [START] datetime, [END] datetime, BILL char(1), COST float, TARGET int, LINK char(1), LINKPATH char(700), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE TASK (ID int PRIMARY KEY, [GROUP] int, NAME char(250), [DESC] char(250), [GLOBAL] char(1), PRORATE float, EFFDATE datetime, TARGET int, ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE RATE (ID int PRIMARY KEY, NAME char(50), AMOUNT float, [DESC] char(250), PERIOD char(1), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE RATEASS (RATE int, OVERTIME int)
GO
CREATE TABLE OVERTIME (ID int PRIMARY KEY, NAME char(50), PRORATE float, AFTER float, BEFORE float, [DESC] char(250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE ASSIGN (ID int PRIMARY KEY, PROJECT int, TASK int, [GROUP] int, GPAR int, EMPLOYEE int, EST char(1), HOURS float, ADJHOURS float, EMPRATE float, EMPCOST float, PRORATE float, TARGET int, RATEID int, COSTID int)
GO
CREATE TABLE ASSCACHE (ID int)
GO
CREATE TABLE TRANS (ID int PRIMARY KEY, PROJECT int, TASK int, EMPLOYEE int, [GROUP] int, [DATE] datetime, START char(4), STOP char(4), TOTAL float, [DESC] char(255), BILLED char(1), APPROVED char(1), EMPRATE float, EMPCOST float, PRORATE float, OTCOST float, OTRATE float, RATEID int, COSTID int, OTCOSTID int, OTRATEID int, ERROR char(1), WASLINKED char(1), OUTSIDE char(40))
GO
CREATE TABLE ACTEXP (ID int PRIMARY KEY, PROJECT int, EMPLOYEE int, [DATE] datetime, PURORD char(50), INVNUM char(50), AMOUNT float, MARKUP float, FIXED float, [DESC] char(250), BILLED char(1), ARCHIVE char(1), OUTSIDE char(40))
GO
CREATE TABLE ESTEXP (ID int PRIMARY KEY, PROJECT int, AMOUNT float, [DESC] char(250), OUTSIDE char(40))
GO
CREATE TABLE INVOICE (ID int PRIMARY KEY, PROJECT int, [DATE] datetime, NUMBER char(50), AMOUNT float, [FROM] datetime, [TO] datetime, ATT char(250), [DESC] char(250), CONTACT char(250), CLIDESC char(250), POST char(1), EXTRA1 char(250), EXTRA2 char(250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))
GO
CREATE TABLE INVTRANS (INVOICE int, TRANS int)
GO
CREATE TABLE INVEXP (INVOICE int, EXPENSE int)
GO
CREATE TABLE PAYMENT (ID int PRIMARY KEY, INVOICE int, AMOUNT float, [DATE] datetime, CHECKNO char(50))
GO
CREATE TABLE ADDRESS (ID int PRIMARY KEY, LINKID int, LINKTYPE char(1), LINE1 char(250), LINE2 char(250), CITY char(50), STATE char(50), POSTAL char(10), DISPLAY char(1), URL char(250), EMAIL char(100))
GO
CREATE TABLE PHONE (ID int PRIMARY KEY, LINKID int, LINKTYPE char(1), NUMBER char(20), [DESC] char(250), DISPLAY char(1))
GO
CREATE TABLE NOTES (ID int PRIMARY KEY, LINKID int, LINKTYPE char(1), NOTE char(255), [DATE] datetime)
GO
CREATE TABLE REPORT (ID int PRIMARY KEY)
GO

INSERT INTO VERSION VALUES (5, 'Version 5.0')
GO
INSERT INTO NEXTID VALUES (100, 100, 100, 100, 100, 100, 101, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 104, 100, 100, 100)
GO
INSERT INTO PREFS VALUES ('T', 'F', 'F', 'E', '', 'F', 'F', 'F', '', 'Employee', 'Employees', 'Team', 'Teams', 'Task', 'Tasks', 'Project', 'Projects', 'Client', 'Clients', 'Receivable', 'Receivables', 'Expense', 'Expenses', 'Region', 'Regions', 'Rate', 'Rates', 'Estimate', 'Quotation', 'Active', 'Rejected', 'Terminated', 'Finished', 'Fixed Cost', 'Actual Hours', 'Estimated Hours', 'F')
GO
INSERT INTO COMPANY VALUES ('', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '')
GO
INSERT INTO SECURITY VALUES (100, 'Administrator')
GO
INSERT INTO SECURITY VALUES (101, 'Manager')
GO
INSERT INTO SECURITY VALUES (102, 'Team Leader')
GO
INSERT INTO SECURITY VALUES (103, 'Auditor')
GO
-- The placeholder login that CEmployee.CreateAdmin turns into the first administrator.
INSERT INTO EMPLOYEE VALUES (100, 'create', 'create', 0, 'B', 0, 0, '20030101', '21001231', 100, 'create', 'create', '', 5, 7.5, 'F', '')
GO
INSERT INTO [GROUP] VALUES (0, '', '[None]', '', 0, '20030101', 'F', '', 'F')
GO
INSERT INTO REGION VALUES (0, '[None]', '', 0, 0, 'F', '', 'F')
GO
INSERT INTO CLIENT VALUES (0, 0, '[None]', '', '', 'F', '', 'F')
GO
INSERT INTO PROJECT VALUES (0, 0, '[None]', 0, '', 'A', 0, '20030101', '21001231', 'A', 0, 0, 'F', '', 'F', '', 'F')
GO
INSERT INTO TASK VALUES (0, 0, '[None]', '', 'F', 1, '20030101', 0, 'F', '', 'F')
GO
INSERT INTO RATE VALUES (0, 'None', 0, 'Internal Track-IT Rate do not delete', 'H', 'F', '', 'F')
GO
