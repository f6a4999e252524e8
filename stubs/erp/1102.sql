-- Stand-in for the source ERP that 重新同步 copies purchase orders from (h_p_WMS_ERPSourceBillToLocal '<no>','1102').
-- The real source system can't be had here: this schema holds its order tables and a few of its orders,
-- with base data referred to by code.
create schema if not exists erp;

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
