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

-- 采购订单: from erp.po_head/erp.po_line (stubs/erp/1102.sql). Codes are matched to local ids by HNumber;
-- an order already here keeps its HInterID (and so its receipt links) and gets the source's header and lines.
create function h_p_WMS_ERPSync_1102(p_BillNo text)
returns table (HBack varchar, HBackRemark varchar)
language plpgsql as $$
declare
    v_ID bigint;
begin
    if not exists (select 1 from erp.po_head h where h.bill_no = p_BillNo) then
        return query select cast('2' as varchar), cast('源ERP中没有采购订单：' || p_BillNo as varchar);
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
    return query select cast('1' as varchar), cast('同步成功：' || p_BillNo as varchar);
end $$;
