-- 采购申请单列表/选单视图：关联数量 = 采购订单源单行数量 + 委外订单引用数量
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
left join (select HSourceInterID, HSourceEntryID, sum(HQty) as HQty
        from WW_EntrustOrderBillSub where HSourceBillType = '1101' group by HSourceInterID, HSourceEntryID) ww
    on ww.HSourceInterID = m.HInterID and ww.HSourceEntryID = s.HEntryID;
