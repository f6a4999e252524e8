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
