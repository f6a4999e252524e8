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
