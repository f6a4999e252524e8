-- Stand-in for the source ERP that 重新同步 (h_p_WMS_ERPSourceBillToLocal) copies bills from, which can't be had here:
-- its bill tables and a few of its bills for types 1102 (采购订单), 1103 (收料通知单) and 1601 (委外订单), one head
-- and one line table each, read by h_p_WMS_ERPSync_<type> (db/schema.sql). Base data is referred to by code.
create schema erp;

create table erp.po_head (
    bill_no varchar(255) primary key,
    bill_date timestamp not null,
    supplier_code varchar(255),
    dept_code varchar(255),
    emp_code varchar(255),
    currency_code varchar(255),
    exchange_rate numeric(18,6) not null default 1,
    address varchar(255),
    note varchar(255),
    checker varchar(255)
);

create table erp.po_line (
    bill_no varchar(255) not null,
    entry_id int not null,
    item_code varchar(255) not null,
    unit_code varchar(255),
    qty numeric(18,6) not null,
    price numeric(18,6) not null default 0,
    tax_rate numeric(18,6) not null default 0,
    delivery_date timestamp,
    note varchar(255),
    primary key (bill_no, entry_id)
);

insert into erp.po_head values
    ('ERP-PO-0001', '2025-03-10', 'S001', 'D01', 'E01', 'RMB', 1, '一号仓库收货', 'ERP 采购订单', 'ERP审核'),
    ('ERP-PO-0002', '2025-03-12', 'S003', 'D02', 'E02', 'USD', 7.1, '', '进口物料', 'ERP审核'),
    ('ERP-PO-0003', '2025-03-15', 'S002', 'D01', 'E01', 'RMB', 1, '', '未审核订单', '');

insert into erp.po_line values
    ('ERP-PO-0001', 1, 'M001', 'U01', 100, 12.5, 13, '2025-03-20', ''),
    ('ERP-PO-0001', 2, 'M002', 'U01', 40, 8, 13, '2025-03-20', ''),
    ('ERP-PO-0002', 1, 'M003', 'U02', 25, 3.2, 0, '2025-04-01', ''),
    ('ERP-PO-0003', 1, 'M004', 'U01', 10, 20, 13, '2025-03-25', '');

create table erp.instock_head (
    bill_no varchar(50) primary key,
    bill_date timestamp not null,
    supplier_code varchar(50) not null,
    dept_code varchar(50) not null,
    emp_code varchar(50) not null,
    currency_code varchar(50) not null,
    exchange_rate numeric(18,6) not null default 1,
    note varchar(255) not null default ''
);

create table erp.instock_line (
    bill_no varchar(50) not null,
    entry_id int not null,
    item_code varchar(50) not null,
    unit_code varchar(50) not null,
    warehouse_code varchar(50) not null,
    qty numeric(18,6) not null,
    price numeric(18,6) not null,
    tax_price numeric(18,6) not null,
    primary key (bill_no, entry_id)
);

insert into erp.instock_head values
    ('ERPIS0001', '2026-12-02', 'S001', 'D01', 'E01', 'RMB', 1, '源系统收料'),
    ('ERPIS0002', '2026-12-06', 'S002', 'D01', 'E02', 'RMB', 1, '');

insert into erp.instock_line values
    ('ERPIS0001', 1, 'M001', 'U01', 'W01', 500, 0.5, 0.565),
    ('ERPIS0001', 2, 'M002', 'U01', 'W01', 800, 0.2, 0.226),
    ('ERPIS0002', 1, 'M003', 'U02', 'W01', 40, 11.5, 12.995);

create table erp.ww_head (
    bill_no varchar(50) primary key,
    bill_date date not null,
    supplier_code varchar(50) not null,
    dept_code varchar(50) not null default '',
    emp_code varchar(50) not null default '',
    currency_code varchar(50) not null default '',
    exchange_rate numeric(18,6) not null default 1,
    note varchar(255) not null default ''
);

create table erp.ww_line (
    bill_no varchar(50) not null,
    entry_id int not null,
    item_code varchar(50) not null,
    unit_code varchar(50) not null,
    bom_bill_no varchar(50) not null default '',
    qty numeric(18,6) not null,
    price numeric(18,6) not null default 0,
    tax_rate numeric(18,6) not null default 0,
    delivery_date date not null,
    primary key (bill_no, entry_id)
);

insert into erp.ww_head values
    ('ERPWW0001', '2026-12-01', 'S001', 'D02', 'E01', 'RMB', 1, '外协组装'),
    ('ERPWW0002', '2026-12-03', 'S002', 'D02', 'E02', 'RMB', 1, '外协注塑'),
    ('ERPWW0003', '2026-12-05', 'S009', 'D02', 'E02', 'RMB', 1, '供应商未同步');

insert into erp.ww_line values
    ('ERPWW0001', 1, 'M004', 'U01', 'BOM000001', 20, 8, 13, '2026-12-20'),
    ('ERPWW0002', 1, 'M005', 'U01', 'BOM000002', 100, 3, 13, '2026-12-25'),
    ('ERPWW0002', 2, 'M003', 'U02', '', 5, 12, 13, '2026-12-25'),
    ('ERPWW0003', 1, 'M004', 'U01', '', 1, 8, 13, '2026-12-25');
