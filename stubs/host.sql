-- Stand-in: the U8 host's own tables that the module reads (departments, people, card states,
-- attendance periods) with a little sample data, and SQL Server's sysobjects as a view.
-- Run after sql/EastRiver.sql when the stand-in database file is made.
create view sysobjects as select name, type from sqlite_master;

create table department (cdepcode nvarchar(12) not null primary key, cdepname nvarchar(50) null);

create table hr_hi_person (
    cPsn_Num nvarchar(20) not null primary key,
    cPsn_Name nvarchar(40) null,
    cDept_num nvarchar(12) null,
    jobnumber nvarchar(20) null,
    rPersonType nvarchar(20) null,
    vCardNo nvarchar(20) null,
    CardState nvarchar(2) null,
    denterunitdate datetime null,
    dleavedate datetime null,
    btaketm bit null,
    rcheckinflag int null,
    cpsnemail nvarchar(50) null
);

create table HR_CT322 (ccodeid nvarchar(2) not null, vdescription nvarchar(20) null);

create table hr_tm_period (cperiod nvarchar(10) not null, dbegindate datetime null, denddate datetime null, bseal bit null);

insert into department values ('01', '行政部');
insert into department values ('0101', '人事科');
insert into department values ('02', '生产部');

insert into hr_hi_person values ('0001', '张三', '01', 'J001', '正式工', '0000001', '1', '2020-03-01', null, 1, 1, 'zhangsan@example.com');
insert into hr_hi_person values ('0002', '李四', '0101', 'J002', '正式工', '12', '1', '2021-05-10', null, 1, 1, null);
insert into hr_hi_person values ('0003', '王五', '02', 'J003', '正式工', null, '0', '2022-07-01', null, 1, 1, null);
insert into hr_hi_person values ('0004', '赵六', '02', 'J004', '临时工', '0000005', '2', '2023-01-15', null, 1, 1, null);
insert into hr_hi_person values ('0005', '孙七', '01', 'J005', '正式工', 'A12', '3', '2023-09-01', null, 1, 1, null);
insert into hr_hi_person values ('0006', '周八', '02', 'J006', '临时工', null, '0', '2024-02-20', null, 0, 1, null);

insert into HR_CT322 values ('0', '未发卡');
insert into HR_CT322 values ('1', '正式卡');
insert into HR_CT322 values ('2', '挂失');
insert into HR_CT322 values ('3', '退卡');

insert into hr_tm_period values ('2026-10', '2026-10-01', '2026-10-31', 1);
insert into hr_tm_period values ('2026-11', '2026-11-01', '2026-11-30', 0);
