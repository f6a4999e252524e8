-- Stand-in for the source ERP's 收料通知单 (type 1103), which 重新同步 copies from. The real source system can't be
-- had here; h_p_WMS_ERPSync_1103 (db/parts/52_instock.sql) reads these two tables. Base data is named by code.
create schema if not exists erp;

create table erp.POInStockMain (HBillNo varchar(50) primary key, HDate timestamp not null, HSupNumber varchar(50) not null,
    HDeptNumber varchar(50) not null, HEmpNumber varchar(50) not null, HCurNumber varchar(50) not null,
    HExRate numeric(18,6) not null default 1, HRemark varchar(255) not null default '');
create table erp.POInStockSub (HBillNo varchar(50) not null, HEntryID int not null, HMaterNumber varchar(50) not null,
    HUnitNumber varchar(50) not null, HWHNumber varchar(50) not null, HQty numeric(18,6) not null,
    HPrice numeric(18,6) not null, HTaxPrice numeric(18,6) not null, primary key (HBillNo, HEntryID));

insert into erp.POInStockMain values ('ERPIS0001', '2026-12-02', 'S001', 'D01', 'E01', 'RMB', 1, '源系统收料'),
    ('ERPIS0002', '2026-12-06', 'S002', 'D01', 'E02', 'RMB', 1, '');
insert into erp.POInStockSub values ('ERPIS0001', 1, 'M001', 'U01', 'W01', 500, 0.5, 0.565),
    ('ERPIS0001', 2, 'M002', 'U01', 'W01', 800, 0.2, 0.226),
    ('ERPIS0002', 1, 'M003', 'U02', 'W01', 40, 11.5, 12.995);
