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

-- clan
create table wap_clan_list (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  createid bigint not null default 0,
  clan_name nvarchar(50) not null default '',
  clan_memberCount bigint not null default 0,
  clan_money bigint not null default 0,
  clan_mark bigint not null default 0,
  clan_createdate datetime,
  clan_joinmoney bigint not null default 0,
  clan_img nvarchar(200) not null default '',
  clan_notice nvarchar(1000) not null default '',
  clan_join bit not null default 1,
  clan_bbs bigint not null default 0,
  clan_chat bigint not null default 0,
  clan_maxMemberCount bigint not null default 0,
  adminstrator nvarchar(200) not null default ''
);

create table wap_clan_user (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  ismaster bit not null default 0,
  clan_id bigint not null,
  clan_joindate datetime,
  power bigint not null default 0,
  mark bigint not null default 0,
  pk_attack bigint not null default 0,
  pk_attacked bigint not null default 0
);

create table wap_clan_setting (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  createmoney bigint not null default 0,
  weekmenber bigint not null default 0,
  power bigint not null default 0,
  transfermoney bigint not null default 0,
  needlvls bigint not null default 0,
  addMenberNeedMoney bigint not null default 0,
  maxclan bigint not null default 0,
  maxclanadd bigint not null default 0,
  addPowerNeedMoney bigint not null default 0
);

create table wap_clan_request (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  doid bigint not null default 0,
  clan_id bigint not null,
  request_state bigint not null default 0,
  request_message nvarchar(500) not null default '',
  request_time datetime,
  request_type bigint not null default 0
);

create table wap_clan_pk (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  jointime datetime,
  attacktime datetime
);

create table wap_clan_pk_message (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null default 0,
  nickname nvarchar(50) not null default '',
  douserid bigint not null default 0,
  donickname nvarchar(50) not null default '',
  time datetime,
  type bigint not null default 0,
  message nvarchar(1000) not null default '',
  clan_id bigint
);
