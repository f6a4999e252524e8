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
