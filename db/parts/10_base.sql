-- 基础资料, operators and rights, bill-number rules, accounting periods
create table Gy_Supplier (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null, HCurID bigint not null default 0);
create table Gy_Material (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null, HModel varchar(100) not null default '',
  HUnitID bigint not null default 0, HSubjoin varchar(100) not null default '', HColor varchar(50) not null default '');
create table Gy_Unit (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_Department (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_Employee (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_Warehouse (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_SettleStyle (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_PoStockStyle (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null);
create table Gy_Currency (HItemID bigint primary key, HNumber varchar(50) not null, HName varchar(100) not null, HExchangeRate numeric(18,6) not null default 1);
create table Gy_MatePriceSup (HSupID bigint not null, HMaterID bigint not null, HUnitID bigint not null, HPrice numeric(18,6) not null,
  HTaxRate numeric(18,6) not null default 0, HBeginDate timestamp not null, HEndDate timestamp not null);

create table Gy_Czygl (HItemID bigint primary key, HName varchar(50) not null);
create table Gy_CzyRight (HUserName varchar(50) not null, HRightKey varchar(100) not null, HLevel int not null default 1);
create table Gy_SecurityLog (HUserName varchar(50) not null, HRightKey varchar(100) not null, HLogTime timestamp not null, HAllowed int not null);

create table Xt_BillCodeRule (HBillType varchar(10) primary key, HBillName varchar(50) not null, HPrefix varchar(10) not null,
  HLength int not null, HTableName varchar(100) not null);
create table Gy_Period (HYear int not null, HPeriod int not null, HBeginDate timestamp not null, HEndDate timestamp not null, HClosed int not null default 0);

-- written by other modules of the program, read here
create table Kf_POStockInBillMain (HInterID bigint primary key, HBillNo varchar(50) not null, HDate timestamp not null, HSupID bigint not null,
  HDeptID bigint not null default 0, HEmpID bigint not null default 0, HCurID bigint not null default 0, HExRate numeric(18,6) not null default 1,
  HRedBlueFlag boolean not null default false, HChecker varchar(50) not null default '');
create table Kf_POStockInBillSub (HInterID bigint not null, HEntryID int not null, HMaterID bigint not null, HUnitID bigint not null,
  HQty numeric(18,6) not null, HPrice numeric(18,6) not null, HTaxPrice numeric(18,6) not null default 0, HTaxRate numeric(18,6) not null default 0,
  HMoney numeric(18,6) not null default 0, HWHID bigint not null default 0, HPOOrderInterID bigint not null default 0,
  HPOOrderEntryID bigint not null default 0, HPOOrderBillNo varchar(50) not null default '');
create table Kf_SellOutBillMain (HInterID bigint primary key, HBillNo varchar(50) not null, HDate timestamp not null, HCusName varchar(100) not null default '');
create table Kf_SellOutBillSub (HInterID bigint not null, HEntryID int not null, HMaterID bigint not null, HUnitID bigint not null,
  HQty numeric(18,6) not null, HPrice numeric(18,6) not null default 0, HWHID bigint not null default 0);
create table Kf_ICInventory (HMaterID bigint not null, HWHID bigint not null, HQty numeric(18,6) not null);
create table Gy_ICBomBillMain (HInterID bigint primary key, HBillNo varchar(50) not null, HMaterID bigint not null, HQty numeric(18,6) not null default 1);
create table Gy_ICBomBillSub (HInterID bigint not null, HEntryID int not null, HMaterID bigint not null, HUnitID bigint not null, HQty numeric(18,6) not null);
