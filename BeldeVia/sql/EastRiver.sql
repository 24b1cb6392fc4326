-- Tables of the EastRiver card reader and attendance terminal module (U8 HR, time and attendance).
create table hr_tm_EastRiverBasicSet (
    bIsID bit not null default 0,
    vPassword nvarchar(20) null,
    vOldPassword nvarchar(20) null,
    iClientCode int null,
    iClientKuai int null,
    UseOneCard int null,
    CardNoLen int null
);

create table hr_tm_device (
    deviceno nvarchar(10) not null primary key,
    devicename nvarchar(20) null,
    devicemodel nvarchar(10) null,
    usemode int null,
    connectType int null,
    comport int null,
    comspeed int null,
    ipaddress nvarchar(16) null,
    ipport int null,
    TCPmode int null,
    TCPType int null,
    version float null,
    Outtype int null,
    ComputerID nvarchar(50) null,
    Remark nvarchar(100) null
);

create table hr_tm_AssignEmp (
    deviceno nvarchar(10) not null,
    vCardNo nvarchar(20) null,
    cPsn_Num nvarchar(20) not null,
    OpUser nvarchar(50) null,
    Kind int not null,
    OpDate datetime null
);

create table HR_TM_MChangeCard (
    cPsn_Num nvarchar(20) not null,
    vOldCard nvarchar(20) null,
    vNewCard nvarchar(20) null,
    cOperatorNum nvarchar(20) null,
    cOperator nvarchar(50) null,
    dOperatTime datetime null
);
