insert into Gy_Currency values (1,'RMB','人民币',1),(2,'USD','美元',7.1);
insert into Gy_Supplier values (1,'S001','华东五金',1),(2,'S002','南方塑胶',1),(3,'S003','海外电子',2);
insert into Gy_Unit values (1,'U01','个'),(2,'U02','千克');
insert into Gy_Material values (1,'M001','螺钉','M3*10',1,'',''),(2,'M002','螺母','M3',1,'',''),(3,'M003','塑料粒','PP',2,'','白'),
  (4,'M004','电路板','PCB-01',1,'',''),(5,'M005','外壳','K-20',1,'','黑');
insert into Gy_Department values (1,'D01','采购部'),(2,'D02','生产部');
insert into Gy_Employee values (1,'E01','张三'),(2,'E02','李四'),(3,'E03','王五');
insert into Gy_Warehouse values (1,'W01','原料仓'),(2,'W02','成品仓');
insert into Gy_SettleStyle values (1,'J01','现金'),(2,'J02','月结');
insert into Gy_PoStockStyle values (1,'C01','普通采购'),(2,'C02','委外加工');
insert into Gy_MatePriceSup values (1,1,1,0.5,13,'2024-01-01','2099-12-31'),(1,2,1,0.2,13,'2024-01-01','2099-12-31'),
  (1,3,2,12,13,'2024-01-01','2099-12-31'),(2,3,2,11.5,13,'2024-01-01','2099-12-31'),(2,5,1,3,13,'2024-01-01','2099-12-31');

insert into Gy_Czygl values (1,'管理员'),(2,'无权限');
insert into Gy_CzyRight (HUserName, HRightKey)
select '管理员', m.k || s.k
from (values ('Cg_PORequestBill'),('Cg_POOrderBill'),('Cg_POOrderBillList'),('Cg_POInStockBill'),('Cg_POInStockBillList'),('Cg_POInStockBackBill'),
  ('Cg_InvoiceBill'),('Cg_InvoiceSpecBill'),('WW_EntrustOrderBill'),('WW_EntrustOrderBillList')) m(k)
cross join (values ('_Edit'),('_Check'),('_Close'),('_Delete'),('_Qty'),('_Money')) s(k);

insert into Xt_BillCodeRule values ('1101','采购申请单','PR',6,'Cg_PORequestBillMain'),('1102','采购订单','PO',6,'Cg_POOrderBillMain'),
  ('1103','收料通知单','IS',6,'Cg_POInStockBillMain'),('1105','退料通知单','IB',6,'Cg_POInStockBackBillMain'),
  ('1106','采购发票','IV',6,'Cg_InvoiceBillMain'),('1108','采购专用发票','SP',6,'Cg_InvoiceSpecBillMain'),('1601','委外订单','WW',6,'WW_EntrustOrderBillMain');

insert into Gy_Period (HYear, HPeriod, HBeginDate, HEndDate, HClosed)
select extract(year from d)::int, extract(month from d)::int, d, d + interval '1 month' - interval '1 second', case when d < '2025-01-01' then 1 else 0 end
from generate_series(timestamp '2024-01-01', timestamp '2027-12-01', interval '1 month') d;

insert into Kf_POStockInBillMain values (1,'RK000001','2026-11-20',1,1,1,1,1,false,'管理员'),(2,'RK000002','2026-12-01',2,1,2,1,1,false,'管理员'),
  (3,'RK000003','2026-12-05',1,1,1,1,1,true,'管理员');
insert into Kf_POStockInBillSub values (1,1,1,1,1000,0.5,0.565,13,500,1,0,0,''),(1,2,2,1,2000,0.2,0.226,13,400,1,0,0,''),
  (2,1,3,2,50,11.5,12.995,13,575,1,0,0,''),(2,2,5,1,100,3,3.39,13,300,2,0,0,''),
  (3,1,1,1,-100,0.5,0.565,13,-50,1,0,0,'');
insert into Kf_SellOutBillMain values (1,'XS000001','2026-11-25','客户甲'),(2,'XS000002','2026-12-03','客户乙');
insert into Kf_SellOutBillSub values (1,1,4,1,20,150,2),(2,1,5,1,30,20,2);
insert into Kf_ICInventory values (1,1,900),(2,1,2000),(3,1,50),(5,2,70),(4,2,15);
insert into Gy_ICBomBillMain values (1,'BOM000001',4,1),(2,'BOM000002',5,1);
insert into Gy_ICBomBillSub values (1,1,1,1,4),(1,2,2,1,4),(2,1,3,2,0.25);

-- 采购订单: one checked order (open for receipt) and one unchecked
insert into Cg_POOrderBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID, HExplanation,
    HInnerBillNo, HAddress, HSSID, HSSDate, HPSStyleID, HCurID, HExRate, HManagerID, HMaker, HMakeDate, HChecker, HCheckDate, HBillStatus)
values (1, '1102', 2026, 12, 'PO000001', '2026-12-01', '', 1, 1, 1, '', '', '一号仓库', 2, '2026-12-31', 1, 1, 1, 2, '管理员', '2026-12-01', '管理员', '2026-12-01', 2),
       (2, '1102', 2026, 12, 'PO000002', '2026-12-03', '', 2, 1, 2, '', '', '', 1, '2026-12-31', 1, 1, 1, 2, '管理员', '2026-12-03', '', null, 1);

insert into Cg_POOrderBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxRate, HTaxPrice, HDiscountRate, HRelTaxPrice,
    HTaxMoney, HlineTotal, HlineTotalBB, HDate, HRemark, HInStockQty, HInvoiceQty, HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType,
    HSourceQty, HSeOrderInterID, HSeOrderEntryID, HSeOrderBillNo, HRelationQty, HRelationMoney, HCloseMan, HCloseType)
values (1, 1, 1, 1, 500, 0.5, 250, 13, 0.565, 0, 0.565, 32.5, 282.5, 282.5, '2026-12-10', '', 0, 0, '', '', '', '', '', 0, 0, '', 0, 0, '', false),
       (1, 2, 2, 1, 300, 0.2, 60, 13, 0.226, 0, 0.226, 7.8, 67.8, 67.8, '2026-12-10', '', 0, 0, '', '', '', '', '', 0, 0, '', 0, 0, '', false),
       (2, 1, 5, 1, 100, 3, 300, 13, 3.39, 0, 3.39, 39, 339, 339, '2026-12-20', '', 0, 0, '', '', '', '', '', 0, 0, '', 0, 0, '', false);

-- Two 收料通知单 entered by hand (no order link): IS000001 checked, IS000002 not yet.
insert into Cg_POInStockBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
    HMaker, HMakeDate, HChecker, HCheckDate, HBillStatus, HMainSourceBillType, HCurID, HWHID, HExRate)
values (1, '1103', 2026, 12, 'IS000001', '2026-12-01', '', 1, 1, 1, '管理员', '2026-12-01', '管理员', '2026-12-01', 2, '手工录入', 1, 1, 1),
    (2, '1103', 2026, 12, 'IS000002', '2026-12-04', '', 2, 1, 2, '管理员', '2026-12-04', '', null, 1, '手工录入', 1, 1, 1);
insert into Cg_POInStockBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxPrice, HTaxMoney, HWHID)
values (1, 1, 1, 1, 100, 0.5, 50, 0.565, 56.5, 1), (1, 2, 2, 1, 200, 0.2, 40, 0.226, 45.2, 1),
    (2, 1, 3, 2, 20, 11.5, 230, 12.995, 259.9, 1);

-- a second red 采购入库单 (two lines), so that both invoice kinds can make a red invoice from seeded lines
insert into Kf_POStockInBillMain values (4,'RK000004','2027-01-08',2,1,2,1,1,true,'管理员');
insert into Kf_POStockInBillSub values (4,1,3,2,-10,11.5,12.995,13,-115,1,0,0,''),(4,2,5,1,-20,3,3.39,13,-60,2,0,0,'');

-- 委外订单：一张未审核（带 BOM）、一张已审核（已生成投料单）
insert into WW_EntrustOrderBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID, HExplanation, HInnerBillNo,
    HAddress, HSSID, HSSDate, HPSStyleID, HCurID, HExRate, HManagerID, HMaker, HMakeDate, HChecker, HCheckDate, HBillStatus) values
    (1, '1601', 2026, 12, 'WW000001', '2026-12-02', '电路板外协', 1, 2, 1, '', '', '', 2, '2026-12-31', 2, 1, 1, 2, '管理员', '2026-12-02 09:00', '', null, 1),
    (2, '1601', 2026, 12, 'WW000002', '2026-12-04', '外壳外协', 2, 2, 2, '', '', '', 2, '2026-12-31', 2, 1, 1, 2, '管理员', '2026-12-04 09:00', '管理员', '2026-12-04 10:00', 2);
insert into WW_EntrustOrderBillSub (HInterID, HEntryID, HMaterID, HUnitID, HBomID, HQty, HPrice, HMoney, HTaxRate, HTaxPrice, HDiscountRate, HRelTaxPrice,
    HTaxMoney, HlineTotal, HlineTotalBB, HDate, HRemark, HInStockQty, HInvoiceQty, HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType,
    HSeOrderInterID, HSeOrderEntryID, HSeOrderBillNo, HRelationQty, HRelationMoney, HCloseMan, HEntryCloseDate, HCloseType) values
    (1, 1, 4, 1, 1, 10, 8, 80, 13, 9.04, 0, 9.04, 10.4, 90.4, 90.4, '2026-12-20', '', 0, 0, 0, 0, '', '', 0, 0, '', 0, 0, '', null, false),
    (2, 1, 5, 1, 2, 40, 3, 120, 13, 3.39, 0, 3.39, 15.6, 135.6, 135.6, '2026-12-25', '', 0, 0, 0, 0, '', '', 0, 0, '', 0, 0, '', null, false);
insert into WW_EntrustOrderBillPPBom (HInterID, HEntryID, HBomID, HBomEntryID, HMaterID, HUnitID, HQty) values (2, 1, 2, 1, 3, 2, 10);

