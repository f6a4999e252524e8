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

-- 采购申请单 (1101)
create table Cg_PORequestBillMain (
    HInterID bigint primary key,
    HBillType varchar(255) not null default '',
    HYear int,
    HPeriod int,
    HBillNo varchar(255) not null,
    HDate timestamp,
    HRemark varchar(255),
    HEmpID bigint,
    HDeptID bigint,
    HSupID bigint,
    HExplanation varchar(255),
    HInnerBillNo varchar(255),
    HUse varchar(255),
    HAddress varchar(255),
    HLinkMan varchar(255),
    HLinkPhone varchar(255),
    HMaker varchar(255) not null default '',
    HMakeDate timestamp,
    HChecker varchar(255) not null default '',
    HCheckDate timestamp,
    HCloseMan varchar(255) not null default '',
    HCloseDate timestamp,
    HDeleteMan varchar(255) not null default '',
    HDeleteDate timestamp,
    HUpDater varchar(255) not null default '',
    HUpDateDate timestamp,
    HBillStatus int not null default 0
);

create table Cg_PORequestBillSub (
    HInterID bigint not null,
    HEntryID int not null,
    HMaterID bigint,
    HUnitID bigint,
    HQty numeric(18,6),
    HPrice numeric(18,6),
    HMoney numeric(18,6),
    HRemark varchar(255),
    HUseSub varchar(255),
    HDate timestamp,
    HSeOrderInterID bigint,
    HSeOrderEntryID bigint,
    HSeOrderBillNo varchar(255),
    HSourceInterID bigint,
    HSourceEntryID bigint,
    HSourceBillNo varchar(255),
    HSourceBillType varchar(255),
    HRelationQty numeric(18,6),
    HRelationMoney numeric(18,6),
    HCloseMan varchar(255),
    HEntryCloseDate timestamp,
    HCloseType boolean,
    primary key (HInterID, HEntryID)
);

-- 采购订单 (1102)
create table Cg_POOrderBillMain (
    HInterID bigint primary key,
    HBillType varchar(255) not null default '',
    HYear int,
    HPeriod int,
    HBillNo varchar(255) not null,
    HDate timestamp,
    HRemark varchar(255),
    HEmpID bigint,
    HDeptID bigint,
    HSupID bigint,
    HExplanation varchar(255),
    HInnerBillNo varchar(255),
    HAddress varchar(255),
    HSSID bigint,
    HSSDate timestamp,
    HPSStyleID bigint,
    HCurID bigint,
    HExRate numeric(18,6),
    HManagerID bigint,
    HMaker varchar(255) not null default '',
    HMakeDate timestamp,
    HChecker varchar(255) not null default '',
    HCheckDate timestamp,
    HCloseMan varchar(255) not null default '',
    HCloseDate timestamp,
    HDeleteMan varchar(255) not null default '',
    HDeleteDate timestamp,
    HUpDater varchar(255) not null default '',
    HUpDateDate timestamp,
    HBillStatus int not null default 0
);

-- HSourceInterID/HSourceEntryID/HSourceQty: comma lists when request lines were merged into one line
create table Cg_POOrderBillSub (
    HInterID bigint not null,
    HEntryID int not null,
    HMaterID bigint,
    HUnitID bigint,
    HQty numeric(18,6),
    HPrice numeric(18,6),
    HMoney numeric(18,6),
    HTaxRate numeric(18,6),
    HTaxPrice numeric(18,6),
    HDiscountRate numeric(18,6),
    HRelTaxPrice numeric(18,6),
    HTaxMoney numeric(18,6),
    HlineTotal numeric(18,6),
    HlineTotalBB numeric(18,6),
    HDate timestamp,
    HRemark varchar(255),
    HInStockQty numeric(18,6),
    HInvoiceQty numeric(18,6),
    HSourceInterID varchar(255),
    HSourceEntryID varchar(255),
    HSourceBillNo varchar(255),
    HSourceBillType varchar(255),
    HSourceQty varchar(255),
    HSeOrderInterID bigint,
    HSeOrderEntryID bigint,
    HSeOrderBillNo varchar(255),
    HRelationQty numeric(18,6),
    HRelationMoney numeric(18,6),
    HCloseMan varchar(255),
    HEntryCloseDate timestamp,
    HCloseType boolean,
    primary key (HInterID, HEntryID)
);

-- one row per source request line of an order line (DetailColl_Source); the request's 关联数量 sums HSourceQty
create table Cg_POOrderBillSub_Source (
    HInterID bigint not null,
    HEntryID int not null,
    HSourceInterID bigint not null,
    HSourceEntryID bigint not null,
    HSourceQty numeric(18,6) not null default 0
);

-- 收料通知单 (1103) and 退料通知单 (1105): header and line tables.
-- Lines carry the order link HPOOrderInterID/HPOOrderEntryID (the order view counts received quantity by it)
-- and the source link HSource* (a return notice names its receipt notice with HSourceBillType '1103').

create table Cg_POInStockBillMain (
    HInterID bigint primary key,
    HBillType varchar(255) not null default '',
    HYear int not null default 0,
    HPeriod int not null default 0,
    HBillNo varchar(255) not null default '',
    HDate timestamp,
    HRemark varchar(255) not null default '',
    HEmpID bigint not null default 0,
    HDeptID bigint not null default 0,
    HSupID bigint not null default 0,
    HExplanation varchar(255) not null default '',
    HInnerBillNo varchar(255) not null default '',
    HMaker varchar(255) not null default '',
    HMakeDate timestamp,
    HChecker varchar(255) not null default '',
    HCheckDate timestamp,
    HCloseMan varchar(255) not null default '',
    HCloseDate timestamp,
    HDeleteMan varchar(255) not null default '',
    HDeleteDate timestamp,
    HUpDater varchar(255) not null default '',
    HUpDateDate timestamp,
    HBillStatus int not null default 0,
    HMainSourceBillType varchar(255) not null default '',
    HAddress varchar(255) not null default '',
    HCurID bigint not null default 0,
    HWHID bigint not null default 0,
    HExRate numeric(18,6) not null default 0,
    HManagerID bigint not null default 0
);

create table Cg_POInStockBackBillMain (like Cg_POInStockBillMain including all);

create table Cg_POInStockBackBillSub (
    HInterID bigint not null,
    HEntryID int not null,
    HMaterID bigint not null default 0,
    HUnitID bigint not null default 0,
    HQty numeric(18,6) not null default 0,
    HPrice numeric(18,6) not null default 0,
    HMoney numeric(18,6) not null default 0,
    HTaxPrice numeric(18,6) not null default 0,
    HTaxMoney numeric(18,6) not null default 0,
    HWHID bigint not null default 0,
    HRemark varchar(255) not null default '',
    HPOOrderInterID bigint not null default 0,
    HPOOrderEntryID bigint not null default 0,
    HPOOrderBillNo varchar(255) not null default '',
    HSourceInterID bigint not null default 0,
    HSourceEntryID bigint not null default 0,
    HSourceBillNo varchar(255) not null default '',
    HSourceBillType varchar(255) not null default '',
    HRelationQty numeric(18,6) not null default 0,
    HRelationMoney numeric(18,6) not null default 0,
    HCloseMan varchar(255) not null default '',
    HEntryCloseDate timestamp,
    HCloseType boolean not null default false,
    primary key (HInterID, HEntryID)
);

create table Cg_POInStockBillSub (like Cg_POInStockBackBillSub including all,
    HCheckQty numeric(18,6) not null default 0,
    HPassQty numeric(18,6) not null default 0,
    HBadQty numeric(18,6) not null default 0
);

-- 采购发票 (1106) / 采购专用发票 (1108): same columns; red invoices store negative quantities and amounts
create table Cg_InvoiceBillMain (
  HInterID bigint primary key,
  HBillType varchar(255) not null default '',
  HYear int not null default 0,
  HPeriod int not null default 0,
  HBillNo varchar(255) not null default '',
  HDate timestamp,
  HRemark varchar(255) not null default '',
  HEmpID bigint not null default 0,
  HDeptID bigint not null default 0,
  HSupID bigint not null default 0,
  HExplanation varchar(255) not null default '',
  HInnerBillNo varchar(255) not null default '',
  HMaker varchar(255) not null default '',
  HMakeDate timestamp,
  HChecker varchar(255) not null default '',
  HCheckDate timestamp,
  HCloseMan varchar(255) not null default '',
  HCloseDate timestamp,
  HDeleteMan varchar(255) not null default '',
  HDeleteDate timestamp,
  HUpDater varchar(255) not null default '',
  HUpDateDate timestamp,
  HBillStatus int not null default 0,
  HPSStyleID bigint not null default 0,
  HSSID bigint not null default 0,
  HReceiveDate timestamp,
  HCurID bigint not null default 0,
  HExRate numeric(18,6) not null default 0,
  HManagerID bigint not null default 0,
  HSumMoney numeric(18,6) not null default 0,
  HRedBlueFlag boolean not null default false,
  HCheckStatus int not null default 0,
  HHookMan varchar(255) not null default '',
  HHookDate varchar(255) not null default ''
);

create table Cg_InvoiceBillSub (
  HInterID bigint not null,
  HEntryID int not null,
  HMaterID bigint not null default 0,
  HUnitID bigint not null default 0,
  HQty numeric(18,6) not null default 0,
  HPrice numeric(18,6) not null default 0,
  HMoney numeric(18,6) not null default 0,
  HMoneyBB numeric(18,6) not null default 0,
  HTaxRate numeric(18,6) not null default 0,
  HTaxPrice numeric(18,6) not null default 0,
  HTaxMoney numeric(18,6) not null default 0,
  HlineTotal numeric(18,6) not null default 0,
  HlineTotalBB numeric(18,6) not null default 0,
  HDiscountRate numeric(18,6) not null default 0,
  HRelTaxPrice numeric(18,6) not null default 0,
  HRemark varchar(255) not null default '',
  HPOOrderTaxPrice numeric(18,6) not null default 0,
  HPOOrderInterID bigint not null default 0,
  HPOOrderEntryID bigint not null default 0,
  HPOOrderBillNo varchar(255) not null default '',
  HSeOrderInterID bigint not null default 0,
  HSeOrderEntryID bigint not null default 0,
  HSeOrderBillNo varchar(255) not null default '',
  HSourceInterID bigint not null default 0,
  HSourceEntryID bigint not null default 0,
  HSourceBillNo varchar(255) not null default '',
  HSourceBillType varchar(255) not null default '',
  HRelationQty numeric(18,6) not null default 0,
  HRelationMoney numeric(18,6) not null default 0,
  HCloseMan varchar(255) not null default '',
  HEntryCloseDate timestamp,
  HCloseType boolean not null default false,
  primary key (HInterID, HEntryID)
);

create table Cg_InvoiceSpecBillMain (like Cg_InvoiceBillMain including all);
create table Cg_InvoiceSpecBillSub (like Cg_InvoiceBillSub including all);

-- 委外订单 (1601)
create table WW_EntrustOrderBillMain (like Cg_POOrderBillMain including all);

create table WW_EntrustOrderBillSub (
    HInterID bigint not null,
    HEntryID int not null,
    HMaterID bigint,
    HUnitID bigint,
    HBomID bigint,
    HQty numeric(18,6),
    HPrice numeric(18,6),
    HMoney numeric(18,6),
    HTaxRate numeric(18,6),
    HTaxPrice numeric(18,6),
    HDiscountRate numeric(18,6),
    HRelTaxPrice numeric(18,6),
    HTaxMoney numeric(18,6),
    HlineTotal numeric(18,6),
    HlineTotalBB numeric(18,6),
    HDate timestamp,
    HRemark varchar(255),
    HInStockQty numeric(18,6),
    HInvoiceQty numeric(18,6),
    HSourceInterID varchar(255),
    HSourceEntryID varchar(255),
    HSourceBillNo varchar(255),
    HSourceBillType varchar(255),
    HSourceQty varchar(255),
    HSeOrderInterID bigint,
    HSeOrderEntryID bigint,
    HSeOrderBillNo varchar(255),
    HRelationQty numeric(18,6),
    HRelationMoney numeric(18,6),
    HCloseMan varchar(255),
    HEntryCloseDate timestamp,
    HCloseType boolean,
    primary key (HInterID, HEntryID)
);

-- one row per source request line of an order line, as for 采购订单; the request's 关联数量 sums HSourceQty
create table WW_EntrustOrderBillSub_Source (like Cg_POOrderBillSub_Source including all);

-- 投料单: one row per order line and BOM component, written on check by GetWWOrderList
create table WW_EntrustOrderBillPPBom (
    HInterID bigint not null,
    HEntryID int not null,
    HBomID bigint not null,
    HBomEntryID int not null,
    HMaterID bigint not null,
    HUnitID bigint not null,
    HQty numeric(18,6) not null,
    primary key (HInterID, HEntryID, HBomEntryID)
);

-- 采购申请单列表/选单视图：关联数量 = 采购订单源单行数量 + 委外订单源单行数量
create view h_v_IF_PORequestBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, cast('1101' as varchar(10)) as HBillType,
    m.HBillNo as 单据号, cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, m.HDeptID, coalesce(d.HName, '') as 部门, m.HEmpID, coalesce(e.HName, '') as 申请人,
    s.HMaterID, mt.HNumber as 物料代码, mt.HName as 物料名称, mt.HModel as 规格型号,
    s.HUnitID, u.HNumber as 计量单位代码, u.HName as 计量单位,
    s.HQty as 数量, coalesce(po.HQty, 0) + coalesce(ww.HQty, 0) as 关联数量,
    s.HQty - coalesce(po.HQty, 0) - coalesce(ww.HQty, 0) as 未关联数量,
    s.HDate as 建议到货日期, s.HRemark as 备注, m.HRemark as 表头备注,
    coalesce(m.HChecker, '') as 审核人, coalesce(m.HCloseMan, '') as 关闭人, coalesce(m.HDeleteMan, '') as 作废人
from Cg_PORequestBillMain m
join Cg_PORequestBillSub s on s.HInterID = m.HInterID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
left join (select HSourceInterID, HSourceEntryID, sum(HSourceQty) as HQty
        from Cg_POOrderBillSub_Source group by HSourceInterID, HSourceEntryID) po
    on po.HSourceInterID = m.HInterID and po.HSourceEntryID = s.HEntryID
left join (select HSourceInterID, HSourceEntryID, sum(HSourceQty) as HQty
        from WW_EntrustOrderBillSub_Source group by HSourceInterID, HSourceEntryID) ww
    on ww.HSourceInterID = m.HInterID and ww.HSourceEntryID = s.HEntryID;

-- 采购订单列表/选单视图 (one row per line). 关联数量 = quantity received on 收料通知单 lines that name this
-- order line (HPOOrderInterID/HPOOrderEntryID); 未关联数量 = 数量 - 关联数量. 审核人/关闭人/作废人 are never NULL.
create view h_v_IF_POOrderBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '1102' as 单据类型, m.HBillNo as 单据号,
    cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, m.HDeptID, coalesce(d.HName, '') as 部门,
    m.HEmpID, coalesce(e.HName, '') as 业务员, m.HManagerID, coalesce(mg.HName, '') as 主管,
    m.HCurID, coalesce(c.HName, '') as 币别, m.HExRate as 汇率,
    m.HSSID, coalesce(ss.HName, '') as 结算方式, m.HPSStyleID, coalesce(ps.HName, '') as 采购方式,
    m.HAddress as 交货地点, m.HRemark as 表头备注,
    s.HMaterID, coalesce(mt.HNumber, '') as 物料代码, coalesce(mt.HName, '') as 物料名称, coalesce(mt.HModel, '') as 规格型号,
    s.HUnitID, coalesce(u.HNumber, '') as 计量单位代码, coalesce(u.HName, '') as 计量单位,
    s.HQty as 数量, coalesce(r.HQty, 0) as 关联数量, s.HQty - coalesce(r.HQty, 0) as 未关联数量,
    s.HPrice as 单价, s.HMoney as 金额, s.HTaxRate as 税率, s.HTaxPrice as 含税单价, s.HTaxMoney as 税额,
    s.HlineTotal as 价税合计, cast(s.HDate as date) as 交货日期, coalesce(s.HSeOrderBillNo, '') as 计划跟踪号,
    s.HRemark as 备注, m.HMaker as 制单人, coalesce(m.HChecker, '') as 审核人, coalesce(m.HCloseMan, '') as 关闭人,
    coalesce(m.HDeleteMan, '') as 作废人
from Cg_POOrderBillMain m
join Cg_POOrderBillSub s on s.HInterID = m.HInterID
left join (select HPOOrderInterID, HPOOrderEntryID, sum(HQty) as HQty from Cg_POInStockBillSub
           group by HPOOrderInterID, HPOOrderEntryID) r
    on r.HPOOrderInterID = s.HInterID and r.HPOOrderEntryID = s.HEntryID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Employee mg on mg.HItemID = m.HManagerID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_SettleStyle ss on ss.HItemID = m.HSSID
left join Gy_PoStockStyle ps on ps.HItemID = m.HPSStyleID
left join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID;

-- 重新同步: copies one source-ERP bill into the local tables by bill number. Always one row (HBack, HBackRemark);
-- HBack '2' = refused, HBackRemark = the reason. Each type's copy is its own function returning the same row.
create function h_p_WMS_ERPSourceBillToLocal(p_BillNo text, p_Type text)
returns table (HBack varchar, HBackRemark varchar)
language plpgsql as $$
begin
    if p_Type = '1102' then
        return query select cast(r.a as varchar), cast(r.b as varchar) from h_p_WMS_ERPSync_1102(p_BillNo) as r(a, b);
    elsif p_Type = '1103' then
        return query select cast(r.a as varchar), cast(r.b as varchar) from h_p_WMS_ERPSync_1103(p_BillNo) as r(a, b);
    elsif p_Type = '1601' then
        return query select cast(r.a as varchar), cast(r.b as varchar) from h_p_WMS_ERPSync_1601(p_BillNo) as r(a, b);
    else
        return query select cast('2' as varchar), cast('不支持同步的单据类型：' || p_Type as varchar);
    end if;
end $$;

-- 采购订单: from erp.po_head/erp.po_line (stubs/erp.sql). Codes are matched to local ids by HNumber;
-- an order already here keeps its HInterID (and so its receipt links) and gets the source's header and lines.
create function h_p_WMS_ERPSync_1102(p_BillNo text)
returns table (HBack text, HBackRemark text)
language plpgsql as $$
declare
    v_ID bigint;
begin
    if not exists (select 1 from erp.po_head h where h.bill_no = p_BillNo) then
        return query select '2', '源ERP中没有采购订单：' || p_BillNo;
        return;
    end if;
    select m.HInterID into v_ID from Cg_POOrderBillMain m where m.HBillNo = p_BillNo;
    if v_ID is null then
        select coalesce(max(m.HInterID), 0) + 1 into v_ID from Cg_POOrderBillMain m;
        insert into Cg_POOrderBillMain (HInterID, HBillType, HBillNo, HMaker, HMakeDate) values (v_ID, '1102', p_BillNo, 'ERP', current_timestamp);
    end if;
    update Cg_POOrderBillMain m set
        HDate = h.bill_date, HYear = p.HYear, HPeriod = p.HPeriod, HSupID = sp.HItemID, HDeptID = d.HItemID, HEmpID = e.HItemID,
        HCurID = c.HItemID, HExRate = h.exchange_rate, HAddress = coalesce(h.address, ''), HRemark = coalesce(h.note, ''),
        HChecker = coalesce(h.checker, ''), HCheckDate = case when coalesce(h.checker, '') = '' then null else h.bill_date end,
        HBillStatus = case when coalesce(h.checker, '') = '' then 1 else 2 end, HUpDater = 'ERP', HUpDateDate = current_timestamp
    from erp.po_head h
    left join Gy_Period p on h.bill_date between p.HBeginDate and p.HEndDate
    left join Gy_Supplier sp on sp.HNumber = h.supplier_code
    left join Gy_Department d on d.HNumber = h.dept_code
    left join Gy_Employee e on e.HNumber = h.emp_code
    left join Gy_Currency c on c.HNumber = h.currency_code
    where h.bill_no = p_BillNo and m.HInterID = v_ID;
    delete from Cg_POOrderBillSub s where s.HInterID = v_ID;
    insert into Cg_POOrderBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxRate, HTaxPrice, HDiscountRate,
        HRelTaxPrice, HTaxMoney, HlineTotal, HlineTotalBB, HDate, HRemark, HSourceInterID, HSourceEntryID, HSourceBillNo,
        HSourceBillType, HSourceQty, HCloseMan, HCloseType)
    select v_ID, l.entry_id, mt.HItemID, u.HItemID, l.qty, l.price, l.qty * l.price, l.tax_rate, l.price * (1 + l.tax_rate / 100), 0,
        l.price * (1 + l.tax_rate / 100), l.qty * l.price * l.tax_rate / 100, l.qty * l.price * (1 + l.tax_rate / 100),
        l.qty * l.price * (1 + l.tax_rate / 100) * h.exchange_rate, l.delivery_date, coalesce(l.note, ''), '', '', '', '', '', '', false
    from erp.po_line l
    join erp.po_head h on h.bill_no = l.bill_no
    join Gy_Material mt on mt.HNumber = l.item_code
    left join Gy_Unit u on u.HNumber = l.unit_code
    where l.bill_no = p_BillNo;
    return query select '1', '同步成功：' || p_BillNo;
end $$;

-- 收料通知单 list view (one row per line). 关联数量 = quantity returned on 退料通知单 lines that name this line
-- as their source (HSourceBillType '1103'); 未关联数量 = 数量 - 关联数量. 审核人/关闭人/作废人 are never NULL.
create view h_v_IF_POInStockBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '1103' as 单据类型, m.HBillNo as 单据号,
    cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, m.HDeptID, coalesce(d.HName, '') as 部门,
    m.HEmpID, coalesce(e.HName, '') as 业务员, m.HCurID, coalesce(c.HName, '') as 币别, m.HExRate as 汇率,
    coalesce(mg.HName, '') as 主管, coalesce(hw.HName, '') as 仓库,
    m.HAddress as 交货地点, m.HRemark as 表头备注,
    s.HMaterID, coalesce(mt.HNumber, '') as 物料代码, coalesce(mt.HName, '') as 物料名称, coalesce(mt.HModel, '') as 规格型号,
    s.HUnitID, coalesce(u.HNumber, '') as 计量单位代码, coalesce(u.HName, '') as 计量单位,
    s.HQty as 数量, coalesce(r.HQty, 0) as 关联数量, s.HQty - coalesce(r.HQty, 0) as 未关联数量,
    s.HPrice as 单价, s.HMoney as 金额, s.HTaxPrice as 含税单价, s.HTaxMoney as 含税金额,
    s.HWHID as HWhID, coalesce(w.HNumber, '') as 收料仓库代码, coalesce(w.HName, '') as 收料仓库,
    s.HPOOrderInterID as 采购订单主内码, s.HPOOrderEntryID as 采购订单子内码, s.HPOOrderBillNo as 采购订单号,
    s.HRemark as 备注, m.HMaker as 制单人, coalesce(m.HChecker, '') as 审核人, coalesce(m.HCloseMan, '') as 关闭人,
    coalesce(m.HDeleteMan, '') as 作废人
from Cg_POInStockBillMain m
join Cg_POInStockBillSub s on s.HInterID = m.HInterID
left join (select HSourceInterID, HSourceEntryID, sum(HQty) as HQty from Cg_POInStockBackBillSub
           where HSourceBillType = '1103' group by HSourceInterID, HSourceEntryID) r
    on r.HSourceInterID = s.HInterID and r.HSourceEntryID = s.HEntryID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Employee mg on mg.HItemID = m.HManagerID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_Warehouse hw on hw.HItemID = m.HWHID
left join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
left join Gy_Warehouse w on w.HItemID = s.HWHID;

-- 退料通知单 by line: the names its bill form shows (no list form reads it).
create view h_v_IF_POInStockBackBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '1105' as 单据类型, m.HBillNo as 单据号,
    cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, m.HDeptID, coalesce(d.HName, '') as 部门,
    m.HEmpID, coalesce(e.HName, '') as 业务员, coalesce(mg.HName, '') as 主管,
    m.HCurID, coalesce(c.HName, '') as 币别, coalesce(hw.HName, '') as 仓库,
    s.HWHID as HWhID, coalesce(w.HNumber, '') as 收料仓库代码, coalesce(w.HName, '') as 收料仓库,
    s.HQty as 数量, s.HSourceBillNo as 源单单号,
    coalesce(m.HChecker, '') as 审核人, coalesce(m.HCloseMan, '') as 关闭人, coalesce(m.HDeleteMan, '') as 作废人
from Cg_POInStockBackBillMain m
join Cg_POInStockBackBillSub s on s.HInterID = m.HInterID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Employee mg on mg.HItemID = m.HManagerID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_Warehouse hw on hw.HItemID = m.HWHID
left join Gy_Warehouse w on w.HItemID = s.HWHID;

-- 重新同步 of one 收料通知单, called by h_p_WMS_ERPSourceBillToLocal for type '1103': copies the bill of that
-- number from the source ERP (schema erp, stubs/erp.sql) into the local tables, codes mapped to ids.
-- A bill already here is replaced under its own id unless it is checked. One row: HBack '2' = refused.
create function h_p_WMS_ERPSync_1103(p_BillNo text)
returns table (HBack text, HBackRemark text)
language plpgsql as $$
declare
    v_ID bigint;
    v_Checker varchar;
begin
    if not exists (select 1 from erp.instock_head where bill_no = p_BillNo) then
        return query select '2', '源系统中没有收料通知单' || p_BillNo;
        return;
    end if;
    select m.HInterID, m.HChecker into v_ID, v_Checker from Cg_POInStockBillMain m where m.HBillNo = p_BillNo;
    if v_Checker <> '' then
        return query select '2', '收料通知单' || p_BillNo || '已审核，不能同步';
        return;
    end if;
    if v_ID is null then
        select coalesce(max(HInterID), 0) + 1 into v_ID from Cg_POInStockBillMain;
    else
        delete from Cg_POInStockBillSub where HInterID = v_ID;
        delete from Cg_POInStockBillMain where HInterID = v_ID;
    end if;
    insert into Cg_POInStockBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
        HMaker, HMakeDate, HBillStatus, HMainSourceBillType, HCurID, HExRate)
    select v_ID, '1103', p.HYear, p.HPeriod, h.bill_no, h.bill_date, h.note,
        coalesce(e.HItemID, 0), coalesce(d.HItemID, 0), coalesce(sp.HItemID, 0), 'ERP', current_timestamp, 1, '采购订单',
        coalesce(c.HItemID, 0), h.exchange_rate
    from erp.instock_head h
    left join Gy_Period p on h.bill_date between p.HBeginDate and p.HEndDate
    left join Gy_Employee e on e.HNumber = h.emp_code
    left join Gy_Department d on d.HNumber = h.dept_code
    left join Gy_Supplier sp on sp.HNumber = h.supplier_code
    left join Gy_Currency c on c.HNumber = h.currency_code
    where h.bill_no = p_BillNo;
    insert into Cg_POInStockBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxPrice, HTaxMoney, HWHID)
    select v_ID, l.entry_id, coalesce(mt.HItemID, 0), coalesce(u.HItemID, 0), l.qty, l.price, l.qty * l.price,
        l.tax_price, l.qty * l.tax_price, coalesce(w.HItemID, 0)
    from erp.instock_line l
    left join Gy_Material mt on mt.HNumber = l.item_code
    left join Gy_Unit u on u.HNumber = l.unit_code
    left join Gy_Warehouse w on w.HNumber = l.warehouse_code
    where l.bill_no = p_BillNo;
    return query select '1', '收料通知单' || p_BillNo || '同步完毕';
end $$;

-- 采购入库单 (1201) lines with the quantity already invoiced by either invoice kind (both signed as 数量)
create view h_v_Kf_POStockInBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, cast('1201' as varchar(255)) as hbilltype,
    m.HBillNo as 单据号, cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, m.HDeptID, coalesce(d.HName, '') as 部门,
    m.HEmpID, coalesce(e.HName, '') as 业务员, m.HCurID, coalesce(c.HName, '') as 币别, m.HExRate as 汇率,
    s.HMaterID, coalesce(mt.HNumber, '') as 物料代码, coalesce(mt.HName, '') as 物料名称, coalesce(mt.HModel, '') as 规格型号,
    s.HUnitID, coalesce(u.HNumber, '') as 计量单位代码, coalesce(u.HName, '') as 计量单位,
    s.HWHID, coalesce(w.HName, '') as 仓库,
    s.HPrice as 单价, s.HTaxPrice as 含税单价, s.HTaxRate as 税率, s.HQty as 数量, s.HMoney as 金额,
    coalesce(iv.HQty, 0) as 关联数量, s.HQty - coalesce(iv.HQty, 0) as 未关联数量,
    s.HPOOrderInterID as 采购订单主内码, s.HPOOrderEntryID as 采购订单子内码, coalesce(s.HPOOrderBillNo, '') as 采购订单号,
    coalesce(m.HChecker, '') as 审核人, cast('' as varchar(255)) as 关闭人
from Kf_POStockInBillMain m
join Kf_POStockInBillSub s on s.HInterID = m.HInterID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
left join Gy_Warehouse w on w.HItemID = s.HWHID
left join (
    select HSourceInterID, HSourceEntryID, sum(HQty) as HQty
    from (select HSourceInterID, HSourceEntryID, HQty from Cg_InvoiceBillSub where HSourceBillType = '1201'
          union all
          select HSourceInterID, HSourceEntryID, HQty from Cg_InvoiceSpecBillSub where HSourceBillType = '1201') x
    group by HSourceInterID, HSourceEntryID
) iv on iv.HSourceInterID = m.HInterID and iv.HSourceEntryID = s.HEntryID;

create view h_v_IF_POStockInBillList as
select * from h_v_Kf_POStockInBillList;

-- names of an invoice header's lookups, for showing a bill (both kinds; key hmainid + HBillType)
create view h_v_Cg_InvoiceBillHead as
select m.HInterID as hmainid, m.HBillType,
    coalesce(sp.HName, '') as 供应商, coalesce(d.HName, '') as 部门, coalesce(e.HName, '') as 业务员,
    coalesce(mg.HName, '') as 主管, coalesce(c.HName, '') as 币别, coalesce(ss.HName, '') as 结算方式,
    coalesce(ps.HName, '') as 采购方式
from (select HInterID, HBillType, HSupID, HDeptID, HEmpID, HManagerID, HCurID, HSSID, HPSStyleID from Cg_InvoiceBillMain
      union all
      select HInterID, HBillType, HSupID, HDeptID, HEmpID, HManagerID, HCurID, HSSID, HPSStyleID from Cg_InvoiceSpecBillMain) m
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Employee mg on mg.HItemID = m.HManagerID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_SettleStyle ss on ss.HItemID = m.HSSID
left join Gy_PoStockStyle ps on ps.HItemID = m.HPSStyleID;

-- 委外订单列表：一行一分录；审核人/关闭人为 '' 而非 null
create view h_v_IF_EntrustOrderBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillType,
    m.HBillNo as 单据号, cast(m.HDate as date) as 日期,
    m.HSupID, coalesce(sp.HName, '') as 供应商, coalesce(d.HName, '') as 部门, coalesce(e.HName, '') as 业务员,
    coalesce(mg.HName, '') as 主管, coalesce(ss.HName, '') as 结算方式, coalesce(ps.HName, '') as 采购方式,
    coalesce(c.HName, '') as 币别, m.HExRate as 汇率,
    mt.HNumber as 物料代码, mt.HName as 物料名称, mt.HModel as 规格型号, u.HName as 计量单位,
    coalesce(b.HBillNo, '') as 物料清单, s.HQty as 数量, s.HTaxPrice as 含税单价, s.HMoney as 金额, s.HlineTotal as 价税合计,
    s.HDate as 到货日期, coalesce(s.HSeOrderBillNo, '') as 计划跟踪号, coalesce(s.HSourceBillNo, '') as 源单单号,
    m.HRemark as 表头备注, m.HMaker as 制单人,
    coalesce(m.HChecker, '') as 审核人, coalesce(m.HCloseMan, '') as 关闭人, coalesce(m.HDeleteMan, '') as 作废人
from WW_EntrustOrderBillMain m
join WW_EntrustOrderBillSub s on s.HInterID = m.HInterID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Department d on d.HItemID = m.HDeptID
left join Gy_Employee e on e.HItemID = m.HEmpID
left join Gy_Employee mg on mg.HItemID = m.HManagerID
left join Gy_SettleStyle ss on ss.HItemID = m.HSSID
left join Gy_PoStockStyle ps on ps.HItemID = m.HPSStyleID
left join Gy_Currency c on c.HItemID = m.HCurID
left join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
left join Gy_ICBomBillMain b on b.HInterID = s.HBomID;

-- BOM（3302）：一行一子项；物料代码等为母件，子项* 为子件
create view h_v_Gy_ICBomBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, cast('3302' as varchar(10)) as HBillType,
    m.HBillNo as 单据号, m.HMaterID, pm.HNumber as 物料代码, pm.HName as 物料名称, pm.HModel as 规格型号, m.HQty as 数量,
    s.HMaterID as HSubMaterID, cm.HNumber as 子项物料代码, cm.HName as 子项物料名称, cm.HModel as 子项规格型号,
    s.HUnitID, u.HName as 子项单位, s.HQty as 用量
from Gy_ICBomBillMain m
join Gy_ICBomBillSub s on s.HInterID = m.HInterID
left join Gy_Material pm on pm.HItemID = m.HMaterID
left join Gy_Material cm on cm.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID;

-- 重新同步 1601：把源系统（schema erp）的委外订单按单号复制到本地；本地已审核/关闭/作废的不覆盖
create function h_p_WMS_ERPSync_1601(p_BillNo text)
returns table (HBack text, HBackRemark text)
language plpgsql as $$
declare
    v_ID bigint;
    v_Checked boolean;
    v_Code text;
begin
    if not exists (select 1 from erp.ww_head where bill_no = p_BillNo) then
        return query select '2', '源系统中没有委外订单：' || p_BillNo;
        return;
    end if;
    select h.supplier_code into v_Code from erp.ww_head h
    where h.bill_no = p_BillNo and not exists (select 1 from Gy_Supplier s where s.HNumber = h.supplier_code);
    if v_Code is null then
        select min(l.item_code) into v_Code from erp.ww_line l
        where l.bill_no = p_BillNo and not exists (select 1 from Gy_Material m where m.HNumber = l.item_code);
    end if;
    if v_Code is not null then
        return query select '2', '基础资料未同步：' || v_Code;
        return;
    end if;
    select m.HInterID, (m.HChecker <> '' or m.HCloseMan <> '' or m.HDeleteMan <> '') into v_ID, v_Checked
    from WW_EntrustOrderBillMain m where m.HBillNo = p_BillNo;
    if v_Checked then
        return query select '2', '本地单据已审核、关闭或作废，不能同步';
        return;
    end if;
    if v_ID is null then
        select coalesce(max(m.HInterID), 0) + 1 into v_ID from WW_EntrustOrderBillMain m;
    else
        delete from WW_EntrustOrderBillPPBom where HInterID = v_ID;
        delete from WW_EntrustOrderBillSub_Source where HInterID = v_ID;
        delete from WW_EntrustOrderBillSub where HInterID = v_ID;
        delete from WW_EntrustOrderBillMain where HInterID = v_ID;
    end if;
    insert into WW_EntrustOrderBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
        HExplanation, HInnerBillNo, HAddress, HSSID, HSSDate, HPSStyleID, HCurID, HExRate, HManagerID, HMaker, HMakeDate, HBillStatus)
    select v_ID, '1601', p.HYear, p.HPeriod, h.bill_no, h.bill_date, h.note,
        coalesce(e.HItemID, 0), coalesce(d.HItemID, 0), s.HItemID, '', '', '', 0, h.bill_date, 0, coalesce(c.HItemID, 0), h.exchange_rate, 0,
        '同步', current_timestamp, 1
    from erp.ww_head h
    left join Gy_Period p on h.bill_date between p.HBeginDate and p.HEndDate
    join Gy_Supplier s on s.HNumber = h.supplier_code
    left join Gy_Department d on d.HNumber = h.dept_code
    left join Gy_Employee e on e.HNumber = h.emp_code
    left join Gy_Currency c on c.HNumber = h.currency_code
    where h.bill_no = p_BillNo;
    insert into WW_EntrustOrderBillSub (HInterID, HEntryID, HMaterID, HUnitID, HBomID, HQty, HPrice, HMoney, HTaxRate, HTaxPrice,
        HDiscountRate, HRelTaxPrice, HTaxMoney, HlineTotal, HlineTotalBB, HDate, HRemark, HInStockQty, HInvoiceQty,
        HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType, HSeOrderInterID, HSeOrderEntryID, HSeOrderBillNo,
        HRelationQty, HRelationMoney, HCloseMan, HEntryCloseDate, HCloseType)
    select v_ID, l.entry_id, m.HItemID, coalesce(u.HItemID, m.HUnitID), coalesce(b.HInterID, 0), l.qty, l.price, l.qty * l.price, l.tax_rate,
        l.price * (1 + l.tax_rate / 100), 0, l.price * (1 + l.tax_rate / 100), l.qty * l.price * l.tax_rate / 100,
        l.qty * l.price * (1 + l.tax_rate / 100), l.qty * l.price * (1 + l.tax_rate / 100) * h.exchange_rate, l.delivery_date, '', 0, 0,
        0, 0, '', '', 0, 0, '', 0, 0, '', null, false
    from erp.ww_line l
    join erp.ww_head h on h.bill_no = l.bill_no
    join Gy_Material m on m.HNumber = l.item_code
    left join Gy_Unit u on u.HNumber = l.unit_code
    left join Gy_ICBomBillMain b on b.HBillNo = l.bom_bill_no
    where l.bill_no = p_BillNo;
    return query select '1', '同步成功';
end $$;

-- 查询视图与过程：销售出库、即时库存、出入库记录、供应商物料价格、采购明细表、采购价格分析
-- IF_/Kf_/KF_/Gy_ 前缀的同名对象读同一份数据：孪生对象是另一个的直接 select。

create view h_v_IF_SellOutBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, s.HMaterID as hmaterid,
       m.HBillNo as 单据号, cast(m.HDate as date) as 日期, m.HCusName as 客户,
       mt.HNumber as 物料代码, mt.HName as 物料名称, mt.HModel as 规格型号,
       coalesce(u.HName, '') as 计量单位, coalesce(w.HName, '') as 仓库,
       s.HQty as 数量, s.HPrice as 单价, s.HQty * s.HPrice as 金额
from Kf_SellOutBillMain m
inner join Kf_SellOutBillSub s on s.HInterID = m.HInterID
inner join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
left join Gy_Warehouse w on w.HItemID = s.HWHID;

create view h_v_Kf_SellOutBillList as select * from h_v_IF_SellOutBillList;

create view h_v_IF_ICInventoryList as
select i.HMaterID as hmaterid, i.HWHID as hwhid,
       mt.HNumber as 物料代码, mt.HName as 物料名称, mt.HModel as 规格型号, coalesce(u.HName, '') as 计量单位,
       coalesce(w.HNumber, '') as 仓库代码, coalesce(w.HName, '') as 仓库, i.HQty as 数量
from Kf_ICInventory i
inner join Gy_Material mt on mt.HItemID = i.HMaterID
left join Gy_Unit u on u.HItemID = mt.HUnitID
left join Gy_Warehouse w on w.HItemID = i.HWHID;

create view h_v_KF_ICInventoryList as select * from h_v_IF_ICInventoryList;

-- 物料的出入库记录：采购入库行（红字为负）与销售出库行，按日期排列
create function h_p_IF_ICStockBillList(p_MaterID bigint)
returns table (日期 date, 单据类型 varchar, 单据号 varchar, 往来单位 varchar, 仓库 varchar, 入库数量 numeric, 出库数量 numeric)
language sql as $$
select cast(m.HDate as date), cast('采购入库' as varchar), cast(m.HBillNo as varchar), cast(coalesce(sp.HName, '') as varchar),
       cast(coalesce(w.HName, '') as varchar), cast(s.HQty as numeric), cast(0 as numeric)
from Kf_POStockInBillMain m
inner join Kf_POStockInBillSub s on s.HInterID = m.HInterID
left join Gy_Supplier sp on sp.HItemID = m.HSupID
left join Gy_Warehouse w on w.HItemID = s.HWHID
where s.HMaterID = p_MaterID
union all
select cast(m.HDate as date), cast('销售出库' as varchar), cast(m.HBillNo as varchar), cast(coalesce(m.HCusName, '') as varchar),
       cast(coalesce(w.HName, '') as varchar), cast(0 as numeric), cast(s.HQty as numeric)
from Kf_SellOutBillMain m
inner join Kf_SellOutBillSub s on s.HInterID = m.HInterID
left join Gy_Warehouse w on w.HItemID = s.HWHID
where s.HMaterID = p_MaterID
order by 1, 3
$$;

create function h_p_Kf_ICStockBillList_F3(p_MaterID bigint)
returns table (日期 date, 单据类型 varchar, 单据号 varchar, 往来单位 varchar, 仓库 varchar, 入库数量 numeric, 出库数量 numeric)
language sql as $$ select * from h_p_IF_ICStockBillList(p_MaterID) $$;

-- 供应商当前有效的物料价格（F6 带出）
create function h_p_IF_GetMatePriceSup(p_SupID bigint)
returns table (HMaterID bigint, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar, HUnitID bigint, 计量单位代码 varchar, 计量单位 varchar, 单价 numeric)
language sql as $$
select cast(p.HMaterID as bigint), cast(mt.HNumber as varchar), cast(mt.HName as varchar), cast(coalesce(mt.HModel, '') as varchar),
       cast(p.HUnitID as bigint), cast(coalesce(u.HNumber, '') as varchar), cast(coalesce(u.HName, '') as varchar), cast(p.HPrice as numeric)
from Gy_MatePriceSup p
inner join Gy_Material mt on mt.HItemID = p.HMaterID
left join Gy_Unit u on u.HItemID = p.HUnitID
where p.HSupID = p_SupID
  and (p.HBeginDate is null or p.HBeginDate <= current_date)
  and (p.HEndDate is null or p.HEndDate >= current_date)
order by mt.HNumber
$$;

create function h_p_Gy_GetMatePriceSup(p_SupID bigint)
returns table (HMaterID bigint, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar, HUnitID bigint, 计量单位代码 varchar, 计量单位 varchar, 单价 numeric)
language sql as $$ select * from h_p_IF_GetMatePriceSup(p_SupID) $$;

-- 采购入库行（两张报表共用）：日期、供应商代码、物料代码范围，代码为空表示不限
create function h_p_Cg_StockInLines(p_BDate text, p_EDate text, p_BSup text, p_ESup text, p_Dept text, p_Emp text, p_BMater text, p_EMater text)
returns table (HInterID bigint, HDate date, HBillNo varchar, SupNumber varchar, SupName varchar, MatNumber varchar, MatName varchar,
               MatModel varchar, UnitName varchar, HQty numeric, HPrice numeric, HMoney numeric)
language sql as $$
select cast(m.HInterID as bigint), cast(m.HDate as date), cast(m.HBillNo as varchar), cast(sp.HNumber as varchar), cast(sp.HName as varchar),
       cast(mt.HNumber as varchar), cast(mt.HName as varchar), cast(coalesce(mt.HModel, '') as varchar), cast(coalesce(u.HName, '') as varchar),
       cast(s.HQty as numeric), cast(s.HPrice as numeric), cast(s.HMoney as numeric)
from Kf_POStockInBillMain m
inner join Kf_POStockInBillSub s on s.HInterID = m.HInterID
inner join Gy_Supplier sp on sp.HItemID = m.HSupID
inner join Gy_Material mt on mt.HItemID = s.HMaterID
left join Gy_Unit u on u.HItemID = s.HUnitID
where cast(m.HDate as date) between cast(p_BDate as date) and cast(p_EDate as date)
  and (p_BSup = '' or sp.HNumber >= p_BSup) and (p_ESup = '' or sp.HNumber <= p_ESup)
  and (p_BMater = '' or mt.HNumber >= p_BMater) and (p_EMater = '' or mt.HNumber <= p_EMater)
  and (p_Dept = '' or m.HDeptID in (select d.HItemID from Gy_Department d where d.HNumber = p_Dept))
  and (p_Emp = '' or m.HEmpID in (select e.HItemID from Gy_Employee e where e.HNumber = p_Emp))
$$;

-- 采购明细表：每个入库行一行
create function h_p_Cg_CgDetailReport(p_BDate text, p_EDate text, p_BSup text, p_ESup text, p_BMater text, p_EMater text)
returns table (日期 date, 单据号 varchar, 供应商代码 varchar, 供应商 varchar, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar,
               计量单位 varchar, 数量 numeric, 单价 numeric, 金额 numeric)
language sql as $$
select HDate, HBillNo, SupNumber, SupName, MatNumber, MatName, MatModel, UnitName, HQty, HPrice, HMoney
from h_p_Cg_StockInLines(p_BDate, p_EDate, p_BSup, p_ESup, '', '', p_BMater, p_EMater)
order by HDate, HBillNo, MatNumber
$$;

-- 采购价格分析：每个供应商+物料一行；平均价 = 金额/数量，最新价取最后一张入库单的单价
create function h_p_Cg_CgPriceAnalyseReport(p_BDate text, p_EDate text, p_BSup text, p_ESup text, p_Dept text, p_Emp text, p_BMater text, p_EMater text)
returns table (供应商代码 varchar, 供应商 varchar, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar, 计量单位 varchar,
               数量 numeric, 金额 numeric, 最低价 numeric, 最高价 numeric, 平均价 numeric, 最新价 numeric)
language sql as $$
select SupNumber, max(SupName), MatNumber, max(MatName), max(MatModel), max(UnitName), sum(HQty), sum(HMoney), min(HPrice), max(HPrice),
       case when sum(HQty) = 0 then cast(0 as numeric) else round(sum(HMoney) / sum(HQty), 6) end,
       (array_agg(HPrice order by HDate desc, HInterID desc))[1]
from h_p_Cg_StockInLines(p_BDate, p_EDate, p_BSup, p_ESup, p_Dept, p_Emp, p_BMater, p_EMater)
group by SupNumber, MatNumber
order by SupNumber, MatNumber
$$;

