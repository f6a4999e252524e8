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
    if not exists (select 1 from erp.ww_order where bill_no = p_BillNo) then
        return query select '2'::text, ('源系统中没有委外订单：' || p_BillNo)::text;
        return;
    end if;
    select o.supplier_no into v_Code from erp.ww_order o
    where o.bill_no = p_BillNo and not exists (select 1 from Gy_Supplier s where s.HNumber = o.supplier_no);
    if v_Code is null then
        select min(l.material_no) into v_Code from erp.ww_order_line l
        where l.bill_no = p_BillNo and not exists (select 1 from Gy_Material m where m.HNumber = l.material_no);
    end if;
    if v_Code is not null then
        return query select '2'::text, ('基础资料未同步：' || v_Code)::text;
        return;
    end if;
    select m.HInterID, (m.HChecker <> '' or m.HCloseMan <> '' or m.HDeleteMan <> '') into v_ID, v_Checked
    from WW_EntrustOrderBillMain m where m.HBillNo = p_BillNo;
    if v_Checked then
        return query select '2'::text, '本地单据已审核、关闭或作废，不能同步'::text;
        return;
    end if;
    if v_ID is null then
        select coalesce(max(m.HInterID), 0) + 1 into v_ID from WW_EntrustOrderBillMain m;
    else
        delete from WW_EntrustOrderBillPPBom where HInterID = v_ID;
        delete from WW_EntrustOrderBillSub where HInterID = v_ID;
        delete from WW_EntrustOrderBillMain where HInterID = v_ID;
    end if;
    insert into WW_EntrustOrderBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
        HExplanation, HInnerBillNo, HAddress, HSSID, HSSDate, HPSStyleID, HCurID, HExRate, HManagerID, HMaker, HMakeDate, HBillStatus)
    select v_ID, '1601', extract(year from o.bill_date)::int, extract(month from o.bill_date)::int, o.bill_no, o.bill_date, o.remark,
        coalesce(e.HItemID, 0), coalesce(d.HItemID, 0), s.HItemID, '', '', '', 0, o.bill_date, 0, coalesce(c.HItemID, 0), o.ex_rate, 0,
        '同步', current_timestamp, 1
    from erp.ww_order o
    join Gy_Supplier s on s.HNumber = o.supplier_no
    left join Gy_Department d on d.HNumber = o.dept_no
    left join Gy_Employee e on e.HNumber = o.emp_no
    left join Gy_Currency c on c.HNumber = o.currency_no
    where o.bill_no = p_BillNo;
    insert into WW_EntrustOrderBillSub (HInterID, HEntryID, HMaterID, HUnitID, HBomID, HQty, HPrice, HMoney, HTaxRate, HTaxPrice,
        HDiscountRate, HRelTaxPrice, HTaxMoney, HlineTotal, HlineTotalBB, HDate, HRemark, HInStockQty, HInvoiceQty,
        HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType, HSeOrderInterID, HSeOrderEntryID, HSeOrderBillNo,
        HRelationQty, HRelationMoney, HCloseMan, HEntryCloseDate, HCloseType)
    select v_ID, l.line_no, m.HItemID, coalesce(u.HItemID, m.HUnitID), coalesce(b.HInterID, 0), l.qty, l.price, l.qty * l.price, l.tax_rate,
        l.price * (1 + l.tax_rate / 100), 0, l.price * (1 + l.tax_rate / 100), l.qty * l.price * l.tax_rate / 100,
        l.qty * l.price * (1 + l.tax_rate / 100), l.qty * l.price * (1 + l.tax_rate / 100) * o.ex_rate, l.arrival_date, '', 0, 0,
        0, 0, '', '', 0, 0, '', 0, 0, '', null, false
    from erp.ww_order_line l
    join erp.ww_order o on o.bill_no = l.bill_no
    join Gy_Material m on m.HNumber = l.material_no
    left join Gy_Unit u on u.HNumber = l.unit_no
    left join Gy_ICBomBillMain b on b.HBillNo = l.bom_no
    where l.bill_no = p_BillNo;
    return query select '1'::text, '同步成功'::text;
end $$;
