-- a second red 采购入库单 (two lines), so that both invoice kinds can make a red invoice from seeded lines
insert into Kf_POStockInBillMain values (4,'RK000004','2027-01-08',2,1,2,1,1,true,'管理员');
insert into Kf_POStockInBillSub values (4,1,3,2,-10,11.5,12.995,13,-115,1,0,0,''),(4,2,5,1,-20,3,3.39,13,-60,2,0,0,'');
