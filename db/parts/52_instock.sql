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
-- number from the source ERP (schema erp, stubs/erp/1103.sql) into the local tables, codes mapped to ids.
-- A bill already here is replaced under its own id unless it is checked. One row: HBack '2' = refused.
create function h_p_WMS_ERPSync_1103(sBillNo text) returns table(HBack text, HBackRemark text) language plpgsql as $$
declare
    lID bigint;
    sChecker varchar;
begin
    if not exists (select 1 from erp.POInStockMain where HBillNo = sBillNo) then
        return query select '2'::text, ('源系统中没有收料通知单' || sBillNo)::text;
        return;
    end if;
    select m.HInterID, m.HChecker into lID, sChecker from Cg_POInStockBillMain m where m.HBillNo = sBillNo;
    if sChecker <> '' then
        return query select '2'::text, ('收料通知单' || sBillNo || '已审核，不能同步')::text;
        return;
    end if;
    if lID is null then
        select coalesce(max(HInterID), 0) + 1 into lID from Cg_POInStockBillMain;
    else
        delete from Cg_POInStockBillSub where HInterID = lID;
        delete from Cg_POInStockBillMain where HInterID = lID;
    end if;
    insert into Cg_POInStockBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
        HMaker, HMakeDate, HBillStatus, HMainSourceBillType, HCurID, HExRate)
    select lID, '1103', extract(year from e.HDate), extract(month from e.HDate), e.HBillNo, e.HDate, e.HRemark,
        coalesce(emp.HItemID, 0), coalesce(d.HItemID, 0), coalesce(sp.HItemID, 0), 'ERP', current_timestamp, 1, '采购订单',
        coalesce(c.HItemID, 0), e.HExRate
    from erp.POInStockMain e
    left join Gy_Employee emp on emp.HNumber = e.HEmpNumber
    left join Gy_Department d on d.HNumber = e.HDeptNumber
    left join Gy_Supplier sp on sp.HNumber = e.HSupNumber
    left join Gy_Currency c on c.HNumber = e.HCurNumber
    where e.HBillNo = sBillNo;
    insert into Cg_POInStockBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxPrice, HTaxMoney, HWHID)
    select lID, e.HEntryID, coalesce(mt.HItemID, 0), coalesce(u.HItemID, 0), e.HQty, e.HPrice, e.HQty * e.HPrice,
        e.HTaxPrice, e.HQty * e.HTaxPrice, coalesce(w.HItemID, 0)
    from erp.POInStockSub e
    left join Gy_Material mt on mt.HNumber = e.HMaterNumber
    left join Gy_Unit u on u.HNumber = e.HUnitNumber
    left join Gy_Warehouse w on w.HNumber = e.HWHNumber
    where e.HBillNo = sBillNo;
    return query select '1'::text, ('收料通知单' || sBillNo || '同步完毕')::text;
end $$;
