-- Stand-in for the source ERP's entrust (outsourcing) orders: the bills that 重新同步 in the
-- 委外订单 list (exec h_p_WMS_ERPSourceBillToLocal '<bill no>','1601') copies into
-- WW_EntrustOrderBillMain/Sub through h_p_WMS_ERPSync_1601. Base data is referred to by code.
create schema if not exists erp;

create table erp.ww_order (
    bill_no varchar(50) primary key,
    bill_date date not null,
    supplier_no varchar(50) not null,
    dept_no varchar(50) not null default '',
    emp_no varchar(50) not null default '',
    currency_no varchar(50) not null default '',
    ex_rate numeric(18,6) not null default 1,
    remark varchar(255) not null default ''
);

create table erp.ww_order_line (
    bill_no varchar(50) not null,
    line_no int not null,
    material_no varchar(50) not null,
    unit_no varchar(50) not null,
    bom_no varchar(50) not null default '',
    qty numeric(18,6) not null,
    price numeric(18,6) not null default 0,
    tax_rate numeric(18,6) not null default 0,
    arrival_date date not null,
    primary key (bill_no, line_no)
);

insert into erp.ww_order values ('ERPWW0001', '2026-12-01', 'S001', 'D02', 'E01', 'RMB', 1, '外协组装'),
    ('ERPWW0002', '2026-12-03', 'S002', 'D02', 'E02', 'RMB', 1, '外协注塑'),
    ('ERPWW0003', '2026-12-05', 'S009', 'D02', 'E02', 'RMB', 1, '供应商未同步');
insert into erp.ww_order_line values ('ERPWW0001', 1, 'M004', 'U01', 'BOM000001', 20, 8, 13, '2026-12-20'),
    ('ERPWW0002', 1, 'M005', 'U01', 'BOM000002', 100, 3, 13, '2026-12-25'),
    ('ERPWW0002', 2, 'M003', 'U02', '', 5, 12, 13, '2026-12-25'),
    ('ERPWW0003', 1, 'M004', 'U01', '', 1, 8, 13, '2026-12-25');
