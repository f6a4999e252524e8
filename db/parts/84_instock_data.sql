-- Two 收料通知单 entered by hand (no order link): IS000001 checked, IS000002 not yet.
insert into Cg_POInStockBillMain (HInterID, HBillType, HYear, HPeriod, HBillNo, HDate, HRemark, HEmpID, HDeptID, HSupID,
    HMaker, HMakeDate, HChecker, HCheckDate, HBillStatus, HMainSourceBillType, HCurID, HWHID, HExRate)
values (1, '1103', 2026, 12, 'IS000001', '2026-12-01', '', 1, 1, 1, '管理员', '2026-12-01', '管理员', '2026-12-01', 2, '手工录入', 1, 1, 1),
    (2, '1103', 2026, 12, 'IS000002', '2026-12-04', '', 2, 1, 2, '管理员', '2026-12-04', '', null, 1, '手工录入', 1, 1, 1);
insert into Cg_POInStockBillSub (HInterID, HEntryID, HMaterID, HUnitID, HQty, HPrice, HMoney, HTaxPrice, HTaxMoney, HWHID)
values (1, 1, 1, 1, 100, 0.5, 50, 0.565, 56.5, 1), (1, 2, 2, 1, 200, 0.2, 40, 0.226, 45.2, 1),
    (2, 1, 3, 2, 20, 11.5, 230, 12.995, 259.9, 1);
