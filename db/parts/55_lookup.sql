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
