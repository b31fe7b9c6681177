-- norneto 本地数据库（MariaDB），在选定的数据库中执行。日期都是 yyyy-MM-dd HH:mm:ss 文本。
create function len(s text) returns int deterministic return char_length(s);

create table shouzhitype (
  typeID varchar(50) not null primary key,
  typeName varchar(255),
  typelx int not null default 0,
  typesx int not null default 0,
  flag int not null default 0,
  visi varchar(50),
  DingLv varchar(50),
  Img varchar(255),
  AlterDate varchar(19),
  AccFlag varchar(20) default 'Add',
  TBFlag varchar(1) default '0'
);

create table DataZDMX (
  mxID varchar(50) not null primary key,
  name varchar(255),
  zdID varchar(50),
  pxzt int not null default 0,
  xtmr int not null default 0,
  typesx int not null default 0,
  AlterDate varchar(19),
  AccFlag varchar(20) default 'Add',
  TBFlag varchar(1) default '0'
);

create table account (
  accountID varchar(50) not null primary key,
  glID varchar(50),
  accounttype varchar(50),
  accountname varchar(255),
  bankNameID varchar(50),
  kaihurenID varchar(50),
  chiyourenID varchar(50),
  kaihudate varchar(19),
  daoqidate varchar(19),
  zhanghao varchar(255),
  bizhongoneID varchar(50),
  nianlilv decimal(18,4) not null default 0,
  cunqi varchar(50),
  cunrunmoney decimal(18,2) not null default 0,
  daoqimoney decimal(18,2) not null default 0,
  billri varchar(50),
  Repaymentdate varchar(50),
  Overdraftlinit1 decimal(18,2) not null default 0,
  Linmitremind varchar(50),
  Vurrentbalance1 decimal(18,2) not null default 0,
  kongzhi varchar(50),
  zhsyzt varchar(50),
  beizhu varchar(1000),
  beizhuone varchar(1000),
  Flag int not null default 0,
  gplx varchar(50),
  AlterDate varchar(19),
  AccFlag varchar(20) default 'Add',
  TBFlag varchar(1) default '0'
);

create table income (
  ID varchar(50) not null primary key,
  glID varchar(50),
  incomedate varchar(19),
  account varchar(50),
  typeID varchar(50),
  incomemoney decimal(18,2) not null default 0,
  expensemoney decimal(18,2) not null default 0,
  ywlx varchar(50),
  handler varchar(50),
  accounttypeID varchar(50),
  beizhu varchar(1000),
  bz varchar(50),
  beizhuone varchar(1000),
  beizhutwo varchar(1000),
  xmid varchar(50),
  shangjia varchar(50),
  fukuanfang varchar(50),
  chengyuan varchar(50),
  img longblob,
  AlterDate varchar(19),
  AccFlag varchar(20) default 'Add',
  TBFlag varchar(1) default '0'
);

create table assetsdengji (
  ID varchar(50) not null primary key,
  incomeid varchar(50),
  assetstypeID varchar(50),
  laiyuanID varchar(50),
  shiyongzhuangtaiID varchar(50),
  ZCaccount varchar(50)
);

create table bankaccount (
  ID varchar(50) not null primary key,
  accountID varchar(50),
  khjb varchar(50)
);

create table GPJiaoYi (
  ID varchar(50) not null primary key,
  account varchar(50)
);

create table budget (
  ID varchar(50) not null primary key,
  shouzhitype varchar(50)
);

create table Boss (
  TBdate varchar(19)
);
insert into Boss(TBdate) values('');

create table Users (
  ServerID varchar(50)
);
insert into Users(ServerID) values('1');

create table DataSJZDMX (
  name varchar(50) not null primary key,
  mrz varchar(50),
  AlterDate varchar(19)
);
insert into DataSJZDMX(name, mrz, AlterDate) values
  ('美元', '6.50', '2026-01-01 00:00:00'),
  ('欧元', '7.00', '2026-01-01 00:00:00'),
  ('日元', '0.0500', '2026-01-01 00:00:00'),
  ('港币', '0.80', '2026-01-01 00:00:00');
