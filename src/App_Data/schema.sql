-- The site's tables, for SQL Server. The database is created from this file when it is missing.
-- Each module's tables follow the shared ones.

create table [user] (
  userid bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  sid nvarchar(100) not null default '',
  nickname nvarchar(50) not null default '',
  password nvarchar(50) not null default '',
  oppassword nvarchar(50) not null default '',
  money bigint not null default 0,
  managerlvl nvarchar(10) not null default '02',
  idname nvarchar(50) not null default '',
  sitemoneyname nvarchar(20) not null default '',
  Version nvarchar(1000) not null default '',
  MaxPerPage_Default bigint not null default 10,
  isCheck bigint not null default 0,
  isCheckSite bigint not null default 0,
  http nvarchar(100) not null default ''
);

create table [class] (
  classid bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  classname nvarchar(50) not null default '',
  ismodel bigint not null default 0,
  adminusername nvarchar(200) not null default '',
  position nvarchar(50) not null default '',
  siteimg nvarchar(200) not null default '',
  sitedowntip nvarchar(1000) not null default '',
  introduce nvarchar(1000) not null default '',
  total bigint not null default 0
);

create table [fcount] (
  id bigint identity(1,1) primary key,
  fip nvarchar(50) not null default '',
  fuserid bigint not null default 0,
  userid bigint not null default 0,
  SubMoneyFlag nvarchar(500) not null default '',
  fwhere nvarchar(1000) not null default '',
  ftime datetime
);

create table wap_bankLog (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  actionName nvarchar(50) not null default '',
  money bigint not null default 0,
  opera_userid bigint not null default 0,
  opera_nickname nvarchar(50) not null default '',
  remark nvarchar(500) not null default '',
  ip nvarchar(50) not null default '',
  addtime datetime
);

create table wap_message (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  title nvarchar(200) not null default '',
  content ntext,
  touserid bigint not null,
  issystem bigint not null default 1,
  addtime datetime
);

create table wap_user_action (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  actiontype bigint not null,
  actiondate nvarchar(10) not null,
  times bigint not null default 0
);

create table wap_log (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  content nvarchar(1000) not null default '',
  ip nvarchar(50) not null default '',
  addtime datetime
);

create table wap2_games_config (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  gameEn nvarchar(50) not null default '',
  gameCn nvarchar(50) not null default '',
  config nvarchar(4000) not null default '',
  todayTimes bigint not null default 0,
  todayMoney bigint not null default 0,
  updateTime datetime,
  addtime datetime
);

create table wap2_games_chat (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  gameEn nvarchar(50) not null default '',
  gameCn nvarchar(50) not null default '',
  userid bigint not null default 0,
  nickName nvarchar(50) not null default '',
  content nvarchar(1000) not null default '',
  addtime datetime,
  ischeck bigint not null default 0
);

create table sys_ad_show (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  systype nvarchar(50) not null default '',
  makerid bigint not null default 0,
  HangBiaoShi bigint not null default 0,
  secondShowTop nvarchar(2000) not null default '',
  secondShowDown nvarchar(2000) not null default '',
  threeShowTop nvarchar(2000) not null default '',
  threeShowDown nvarchar(2000) not null default ''
);

create table wap2_games_rank (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  gameen nvarchar(50) not null default '',
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  rankTimes bigint not null default 0,
  rankMoney bigint not null default 0
);

-- marksix
create table wap2_games_MarkSix (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  years nvarchar(10) not null default '',
  period bigint not null default 0,
  OpenTime datetime,
  state bigint not null default 0,
  ball1 nvarchar(10) not null default '',
  ball2 nvarchar(10) not null default '',
  ball3 nvarchar(10) not null default '',
  ball4 nvarchar(10) not null default '',
  ball5 nvarchar(10) not null default '',
  ball6 nvarchar(10) not null default '',
  ballTeMa nvarchar(10) not null default ''
);

create table wap2_games_MarkSix_bet (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  bookid bigint not null default 0,
  years nvarchar(10) not null default '',
  peroid bigint not null default 0,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  types bigint not null default 0,
  types_content nvarchar(500) not null default '',
  betTime datetime,
  betMoney bigint not null default 0,
  GetMoney bigint not null default 0,
  state bigint not null default 0,
  attribute bigint not null default 0,
  num bigint not null default 0
);
