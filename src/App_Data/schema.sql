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

-- stone
create table wap2_games_stone (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  myStone bigint not null default 0,
  state bigint not null default 0,
  winUserid bigint not null default 0,
  winNickname nvarchar(50) not null default '',
  winStone bigint not null default 0,
  winTime datetime,
  addtime datetime
);

-- shoot
create table wap2_games_shoot (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  myShoot bigint not null default 0,
  state bigint not null default 0,
  winUserid bigint not null default 0,
  winNickname nvarchar(50) not null default '',
  winShoot bigint not null default 0,
  winTime datetime,
  addtime datetime
);

-- war
create table wap2_games_war (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  myWar bigint not null default 0,
  state bigint not null default 0,
  winUserid bigint not null default 0,
  winNickname nvarchar(50) not null default '',
  winWar bigint not null default 0,
  winTime datetime,
  addtime datetime
);

-- horse
create table wap2_games_horse (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  periodID bigint not null default 0,
  startTime datetime,
  endTime datetime,
  Result nvarchar(50) not null default '',
  num bigint not null default 0,
  winAllMoney bigint not null default 0,
  type1Money bigint not null default 0,
  type2Money bigint not null default 0,
  type3Money bigint not null default 0,
  type4Money bigint not null default 0,
  type5Money bigint not null default 0,
  type6Money bigint not null default 0
);

create table wap2_games_horseUser (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  periodID bigint not null default 0,
  types bigint not null default 0,
  typesName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  getMoney bigint not null default 0,
  state bigint not null default 0
);

-- quankun
create table wap2_games_quankun (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  periodID bigint not null default 0,
  startTime datetime,
  endTime datetime,
  Result nvarchar(50) not null default '',
  num bigint not null default 0,
  winAllMoney bigint not null default 0,
  type1Money bigint not null default 0,
  type2Money bigint not null default 0,
  type3Money bigint not null default 0,
  type4Money bigint not null default 0,
  type5Money bigint not null default 0,
  type6Money bigint not null default 0
);

create table wap2_games_quankunUser (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  periodID bigint not null default 0,
  types bigint not null default 0,
  typesName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  getMoney bigint not null default 0,
  state bigint not null default 0
);

-- lucky28
create table wap2_games_lucky28 (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  periodID bigint not null default 0,
  startTime datetime,
  endTime datetime,
  Result nvarchar(10) not null default '',
  num1 bigint not null default 0,
  num2 bigint not null default 0,
  num3 bigint not null default 0,
  winAllMoney bigint not null default 0,
  People bigint not null default 0
);

create table wap2_games_lucky28User (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  periodID bigint not null default 0,
  types bigint not null default 0,
  typesName nvarchar(10) not null default '',
  myMoney bigint not null default 0,
  getMoney bigint not null default 0,
  state bigint not null default 0
);

-- apple
create table wap2_games_apple (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  appleID bigint not null default 0,
  num bigint not null default 0,
  Result nvarchar(50) not null default '',
  startTime datetime,
  endTime datetime,
  winAllMoney bigint not null default 0,
  type1 bigint not null default 0,
  type2 bigint not null default 0,
  type4 bigint not null default 0,
  type6 bigint not null default 0,
  type8 bigint not null default 0,
  type10 bigint not null default 0,
  type12 bigint not null default 0,
  type14 bigint not null default 0
);

create table wap2_games_appleUser (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  appleID bigint not null default 0,
  types bigint not null default 0,
  typesName nvarchar(50) not null default '',
  myMultiple bigint not null default 0,
  myMoney bigint not null default 0,
  getMoney bigint not null default 0,
  state bigint not null default 0
);

-- touzi
create table wap2_games_touzi (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  touziID bigint not null default 0,
  num1 bigint not null default 0,
  num2 bigint not null default 0,
  num3 bigint not null default 0,
  Result nvarchar(50) not null default '',
  startTime datetime,
  endTime datetime,
  winAllMoney decimal(18,2) not null default 0,
  type1Money bigint not null default 0,
  type2Money bigint not null default 0,
  type3Money bigint not null default 0,
  type4Money bigint not null default 0,
  type5Money bigint not null default 0
);

create table wap2_games_touziUser (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  userid bigint not null,
  nickname nvarchar(50) not null default '',
  touziID bigint not null default 0,
  types bigint not null default 0,
  typesName nvarchar(50) not null default '',
  myMoney bigint not null default 0,
  getMoney bigint not null default 0,
  state bigint not null default 0
);

-- ball
create table wap2_games_TBaList (
  id bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  p_title nvarchar(100) not null default '',
  p_type bigint not null default 1,
  p_one nvarchar(100) not null default '',
  p_two nvarchar(100) not null default '',
  p_TPRtime datetime,
  p_addtime datetime,
  p_one_lu decimal(18,2) not null default 0,
  p_two_lu decimal(18,2) not null default 0,
  p_pk decimal(18,2) not null default 0,
  p_pn bigint not null default 0,
  p_dx_pk decimal(18,2) not null default 0,
  p_big_lu decimal(18,2) not null default 0,
  p_small_lu decimal(18,2) not null default 0,
  p_bzs_lu decimal(18,2) not null default 0,
  p_bzp_lu decimal(18,2) not null default 0,
  p_bzx_lu decimal(18,2) not null default 0,
  p_ison bigint not null default 0,
  p_oncetime datetime,
  p_oncetime2 datetime,
  p_temptime datetime,
  p_once nvarchar(10) not null default '',
  p_active bigint not null default 0,
  p_result_one bigint not null default 0,
  p_result_two bigint not null default 0,
  p_del bigint not null default 0,
  p_isluckone bigint not null default 0,
  p_islucktwo bigint not null default 0,
  p_isluckthr bigint not null default 0
);

create table wap2_games_TBaPay (
  id bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  types bigint not null default 0,
  payusid bigint not null default 0,
  payusname nvarchar(50) not null default '',
  bcid bigint not null default 0,
  pType bigint not null default 0,
  PayType bigint not null default 0,
  payCent bigint not null default 0,
  payonLuone decimal(18,2) not null default 0,
  payonLutwo decimal(18,2) not null default 0,
  payonLuthr decimal(18,2) not null default 0,
  payview nvarchar(2000) not null default '',
  p_pk decimal(18,2) not null default 0,
  p_dx_pk decimal(18,2) not null default 0,
  p_pn bigint not null default 0,
  p_result_one bigint not null default 0,
  p_result_two bigint not null default 0,
  p_active bigint not null default 0,
  p_case bigint not null default 0,
  p_getMoney decimal(18,2) not null default 0,
  paytimes datetime,
  p_result_temp1 bigint not null default 0,
  p_result_temp2 bigint not null default 0,
  itypes bigint not null default 0,
  state bigint not null default 0
);

create table wap2_games_TBaPay_Temp (
  id bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  userid bigint not null default 0,
  bookid bigint not null default 0,
  p_pk decimal(18,2) not null default 0,
  p_dx_pk decimal(18,2) not null default 0,
  p_pn bigint not null default 0,
  p_one_lu decimal(18,2) not null default 0,
  p_two_lu decimal(18,2) not null default 0,
  p_big_lu decimal(18,2) not null default 0,
  p_small_lu decimal(18,2) not null default 0,
  p_bzs_lu decimal(18,2) not null default 0,
  p_bzp_lu decimal(18,2) not null default 0,
  p_bzx_lu decimal(18,2) not null default 0,
  addtime datetime
);

create table wap2_games_TBaPay_super (
  id bigint identity(1,1) primary key,
  siteid bigint not null default 0,
  payusid bigint not null default 0,
  payusname nvarchar(50) not null default '',
  is_open bigint not null default 0,
  payview nvarchar(4000) not null default '',
  payViewTime nvarchar(100) not null default '',
  bcid nvarchar(500) not null default '',
  pType nvarchar(100) not null default '',
  PayType nvarchar(100) not null default '',
  payCent bigint not null default 0,
  payvieInfo nvarchar(2000) not null default '',
  payonLuone nvarchar(500) not null default '',
  payonLutwo nvarchar(500) not null default '',
  payonLuthr nvarchar(500) not null default '',
  p_pk nvarchar(500) not null default '',
  p_dx_pk nvarchar(500) not null default '',
  p_pn nvarchar(500) not null default '',
  p_result nvarchar(500) not null default '',
  p_active bigint not null default 0,
  p_case bigint not null default 0,
  p_getMoney decimal(18,2) not null default 0,
  paytimes datetime,
  itypes bigint not null default 0,
  state bigint not null default 0
);

-- happyTen
create table wap2_games_happyTen (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  years nvarchar(10) not null default '',
  period bigint not null default 0,
  ball1 nvarchar(10) not null default '',
  ball2 nvarchar(10) not null default '',
  ball3 nvarchar(10) not null default '',
  ball4 nvarchar(10) not null default '',
  ball5 nvarchar(10) not null default '',
  ball6 nvarchar(10) not null default '',
  ball7 nvarchar(10) not null default '',
  ball8 nvarchar(10) not null default '',
  OpenTime datetime,
  state bigint not null default 0
);

create table wap2_games_happyTen_bet (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  bookid bigint not null default 0,
  years nvarchar(10) not null default '',
  peroid bigint not null default 0,
  userid bigint not null default 0,
  nickname nvarchar(50) not null default '',
  types bigint not null default 0,
  types_content nvarchar(200) not null default '',
  betTime datetime,
  betMoney bigint not null default 0,
  GetMoney bigint not null default 0,
  state bigint not null default 0,
  attribute bigint not null default 0,
  num bigint not null default 0
);

-- waBao
create table wap2_games_waBao (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  years nvarchar(10) not null default '',
  period bigint not null default 0,
  ball1 nvarchar(10) not null default '',
  ball2 nvarchar(10) not null default '',
  ball3 nvarchar(10) not null default '',
  ball4 nvarchar(10) not null default '',
  ball5 nvarchar(10) not null default '',
  ball6 nvarchar(10) not null default '',
  ball7 nvarchar(10) not null default '',
  ball8 nvarchar(10) not null default '',
  OpenTime datetime,
  state bigint not null default 0
);

create table wap2_games_waBao_bet (
  id bigint identity(1,1) primary key,
  siteid bigint not null,
  bookid bigint not null default 0,
  years nvarchar(10) not null default '',
  peroid bigint not null default 0,
  userid bigint not null default 0,
  nickname nvarchar(50) not null default '',
  types bigint not null default 0,
  types_content nvarchar(200) not null default '',
  betTime datetime,
  betMoney bigint not null default 0,
  GetMoney bigint not null default 0,
  state bigint not null default 0,
  attribute bigint not null default 0,
  num bigint not null default 0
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
