-- ValtaLor database (PostgreSQL in place of SQL Server). Unquoted names fold to lower case;
-- citext keeps SQL Server's case-insensitive text comparison.
create extension if not exists citext;

create table Ws_Admin (
    id serial primary key,
    loginName citext,
    password citext,
    email citext,
    chinaName citext,
    adminRight citext
);
comment on table Ws_Admin is 'Ws_Admin';
comment on column Ws_Admin.id is '编号';
comment on column Ws_Admin.loginName is '登录名';
comment on column Ws_Admin.password is '密码';
comment on column Ws_Admin.email is '邮箱';
comment on column Ws_Admin.chinaName is '中文名';
comment on column Ws_Admin.adminRight is '权限';

create table Ws_Advertisement (
    id serial primary key,
    adClass integer,
    adCode citext,
    constName citext
);
comment on table Ws_Advertisement is 'Ws_Advertisement';
comment on column Ws_Advertisement.id is '编号';
comment on column Ws_Advertisement.adClass is '广告类型';
comment on column Ws_Advertisement.adCode is '广告代码';
comment on column Ws_Advertisement.constName is '常量名';

create table Ws_Collect (
    id serial primary key,
    rolename citext,
    addtime timestamp,
    remark text
);
comment on table Ws_Collect is 'Ws_Collect';
comment on column Ws_Collect.id is '编号';
comment on column Ws_Collect.rolename is '规则名称';
comment on column Ws_Collect.addtime is '添加时间';
comment on column Ws_Collect.remark is '备注';

create table Ws_Group (
    id serial primary key,
    groupName citext,
    favLimitCount integer
);
comment on table Ws_Group is 'Ws_Group';
comment on column Ws_Group.id is '编号';
comment on column Ws_Group.groupName is '群组名称';
comment on column Ws_Group.favLimitCount is '收藏上限';

create table Ws_Link (
    id serial primary key,
    linkText citext,
    linkClass integer,
    LOGOURL citext,
    URL citext,
    addTime timestamp,
    orderId integer
);
comment on table Ws_Link is 'Ws_Link';
comment on column Ws_Link.id is '编号';
comment on column Ws_Link.linkText is '链接文字';
comment on column Ws_Link.linkClass is '链接类型';
comment on column Ws_Link.LOGOURL is 'LOGO地址';
comment on column Ws_Link.URL is '链接地址';
comment on column Ws_Link.addTime is '添加时间';
comment on column Ws_Link.orderId is '排序';

create table Ws_Log (
    id serial primary key,
    logClass integer,
    addtime timestamp,
    adderID integer,
    adderLoginName citext,
    IPAddress citext,
    remark citext
);
comment on table Ws_Log is 'Ws_Log';
comment on column Ws_Log.id is '编号';
comment on column Ws_Log.logClass is '日志类型';
comment on column Ws_Log.addtime is '添加时间';
comment on column Ws_Log.adderID is '添加者编号';
comment on column Ws_Log.adderLoginName is '添加者';
comment on column Ws_Log.IPAddress is 'IP地址';
comment on column Ws_Log.remark is '备注';

create table Ws_Message (
    id serial primary key,
    title citext,
    remark citext,
    addTime timestamp,
    haveRead integer,
    fromUserID integer,
    fromUserName citext,
    toUserID integer,
    toUserName citext
);
comment on table Ws_Message is 'Ws_Message';
comment on column Ws_Message.id is '编号';
comment on column Ws_Message.title is '标题';
comment on column Ws_Message.remark is '内容';
comment on column Ws_Message.addTime is '发送时间';
comment on column Ws_Message.haveRead is '已读';
comment on column Ws_Message.fromUserID is '发送者编号';
comment on column Ws_Message.fromUserName is '发送者';
comment on column Ws_Message.toUserID is '接收者编号';
comment on column Ws_Message.toUserName is '接收者';

create table Ws_Reply (
    id serial primary key,
    softID integer,
    userID integer,
    userLoginName citext,
    IPAddress citext,
    addTime timestamp,
    replyContent citext,
    rating integer,
    hasAud integer
);
comment on table Ws_Reply is 'Ws_Reply';
comment on column Ws_Reply.id is '编号';
comment on column Ws_Reply.softID is '软件编号';
comment on column Ws_Reply.userID is '用户编号';
comment on column Ws_Reply.userLoginName is '用户名';
comment on column Ws_Reply.IPAddress is 'IP地址';
comment on column Ws_Reply.addTime is '发表时间';
comment on column Ws_Reply.replyContent is '评论内容';
comment on column Ws_Reply.rating is '评分';
comment on column Ws_Reply.hasAud is '已审核';

create table Ws_Software (
    id serial primary key,
    softName citext,
    softClass integer,
    softClassName citext,
    addTime timestamp,
    adderID integer,
    adderLoginName citext,
    softLanguage citext,
    fileType citext,
    rightType citext,
    runTimeEnvironment citext,
    needPointCount integer,
    remark citext,
    staticPageURL citext,
    firstChar citext,
    fileSize citext,
    softImage citext,
    officialWebsite citext,
    downCount integer,
    replyCount integer,
    isAudit integer,
    softwareURL citext,
    softwareURLids citext
);
comment on table Ws_Software is 'Ws_Software';
comment on column Ws_Software.id is '编号';
comment on column Ws_Software.softName is '软件名称';
comment on column Ws_Software.softClass is '分类编号';
comment on column Ws_Software.softClassName is '分类名称';
comment on column Ws_Software.addTime is '更新时间';
comment on column Ws_Software.adderID is '添加者编号';
comment on column Ws_Software.adderLoginName is '添加者';
comment on column Ws_Software.softLanguage is '软件语言';
comment on column Ws_Software.fileType is '文件类型';
comment on column Ws_Software.rightType is '授权方式';
comment on column Ws_Software.runTimeEnvironment is '运行环境';
comment on column Ws_Software.needPointCount is '所需积分';
comment on column Ws_Software.remark is '软件简介';
comment on column Ws_Software.staticPageURL is '静态页地址';
comment on column Ws_Software.firstChar is '首字母';
comment on column Ws_Software.fileSize is '文件大小';
comment on column Ws_Software.softImage is '软件图片';
comment on column Ws_Software.officialWebsite is '官方网站';
comment on column Ws_Software.downCount is '下载次数';
comment on column Ws_Software.replyCount is '评论数';
comment on column Ws_Software.isAudit is '已审核';
comment on column Ws_Software.softwareURL is '下载文件';
comment on column Ws_Software.softwareURLids is '下载服务器';

create table Ws_SoftwareClass (
    id serial primary key,
    className citext,
    parentClassID integer,
    lastCountTime timestamp,
    remark citext
);
comment on table Ws_SoftwareClass is 'Ws_SoftwareClass';
comment on column Ws_SoftwareClass.id is '编号';
comment on column Ws_SoftwareClass.className is '类别名称';
comment on column Ws_SoftwareClass.parentClassID is '上级类别';
comment on column Ws_SoftwareClass.lastCountTime is '统计时间';
comment on column Ws_SoftwareClass.remark is '备注';

create table Ws_SoftwareCount (
    id serial primary key,
    softName citext,
    SoftWareID integer,
    downCount integer,
    downYearCount integer,
    downMonthCount integer,
    downWeekCount integer,
    downDayCount integer,
    recommendCount integer,
    lastCountTime timestamp
);
comment on table Ws_SoftwareCount is 'Ws_SoftwareCount';
comment on column Ws_SoftwareCount.id is '编号';
comment on column Ws_SoftwareCount.softName is '软件名称';
comment on column Ws_SoftwareCount.SoftWareID is '软件编号';
comment on column Ws_SoftwareCount.downCount is '总下载';
comment on column Ws_SoftwareCount.downYearCount is '年下载';
comment on column Ws_SoftwareCount.downMonthCount is '月下载';
comment on column Ws_SoftwareCount.downWeekCount is '周下载';
comment on column Ws_SoftwareCount.downDayCount is '日下载';
comment on column Ws_SoftwareCount.recommendCount is '推荐数';
comment on column Ws_SoftwareCount.lastCountTime is '统计时间';

create table Ws_SoftwareURL (
    id serial primary key,
    serviceProvider integer,
    softID integer,
    serverName citext,
    URL citext
);
comment on table Ws_SoftwareURL is 'Ws_SoftwareURL';
comment on column Ws_SoftwareURL.id is '编号';
comment on column Ws_SoftwareURL.serviceProvider is '服务商';
comment on column Ws_SoftwareURL.softID is '软件编号';
comment on column Ws_SoftwareURL.serverName is '服务器名';
comment on column Ws_SoftwareURL.URL is '下载地址';

create table Ws_User (
    id serial primary key,
    loginName citext,
    password citext,
    email citext,
    chinaName citext,
    qqNum citext,
    msnNum citext,
    phone citext,
    mobilePhone citext,
    homePage citext,
    address citext,
    intro citext,
    favCount integer,
    groupID integer,
    groupName citext,
    moneyCount double precision,
    pointCount integer,
    userStatus integer,
    question citext,
    answer citext
);
comment on table Ws_User is 'Ws_User';
comment on column Ws_User.id is '编号';
comment on column Ws_User.loginName is '登录名';
comment on column Ws_User.password is '密码';
comment on column Ws_User.email is '邮箱';
comment on column Ws_User.chinaName is '中文名';
comment on column Ws_User.qqNum is 'QQ';
comment on column Ws_User.msnNum is 'MSN';
comment on column Ws_User.phone is '电话';
comment on column Ws_User.mobilePhone is '手机';
comment on column Ws_User.homePage is '主页';
comment on column Ws_User.address is '地址';
comment on column Ws_User.intro is '简介';
comment on column Ws_User.favCount is '收藏数';
comment on column Ws_User.groupID is '群组编号';
comment on column Ws_User.groupName is '群组';
comment on column Ws_User.moneyCount is '金额';
comment on column Ws_User.pointCount is '积分';
comment on column Ws_User.userStatus is '状态';
comment on column Ws_User.question is '密码问题';
comment on column Ws_User.answer is '密码答案';

create table Ws_blockSet (
    id serial primary key,
    blockName citext,
    tableName citext,
    columnNames citext,
    cssClass citext,
    sortItem citext,
    m_where citext,
    itemCount integer,
    cacheTimeOut integer,
    isStatic integer
);
comment on table Ws_blockSet is 'Ws_blockSet';
comment on column Ws_blockSet.id is '编号';
comment on column Ws_blockSet.blockName is '模块名称';
comment on column Ws_blockSet.tableName is '表名';
comment on column Ws_blockSet.columnNames is '字段';
comment on column Ws_blockSet.cssClass is '样式';
comment on column Ws_blockSet.sortItem is '排序';
comment on column Ws_blockSet.m_where is '条件';
comment on column Ws_blockSet.itemCount is '条数';
comment on column Ws_blockSet.cacheTimeOut is '缓存时间';
comment on column Ws_blockSet.isStatic is '静态';

-- The stored procedures, as functions of the same names and parameter names.
create function Ws_Admin_Insert(loginName text, password text, email text, chinaName text, adminRight text) returns void language sql as $$ insert into Ws_Admin(loginName, password, email, chinaName, adminRight) values ($1, $2, $3, $4, $5) $$;
create function Ws_Admin_Update(id integer, loginName text, password text, email text, chinaName text, adminRight text) returns void language sql as $$ update Ws_Admin set loginName = $2, password = $3, email = $4, chinaName = $5, adminRight = $6 where id = $1 $$;
create function Ws_Advertisement_Insert(adClass integer, adCode text, constName text) returns void language sql as $$ insert into Ws_Advertisement(adClass, adCode, constName) values ($1, $2, $3) $$;
create function Ws_Advertisement_Update(id integer, adClass integer, adCode text, constName text) returns void language sql as $$ update Ws_Advertisement set adClass = $2, adCode = $3, constName = $4 where id = $1 $$;
create function Ws_Group_Insert(groupName text, favLimitCount integer) returns void language sql as $$ insert into Ws_Group(groupName, favLimitCount) values ($1, $2) $$;
create function Ws_Group_Update(id integer, groupName text, favLimitCount integer) returns void language sql as $$ update Ws_Group set groupName = $2, favLimitCount = $3 where id = $1 $$;
create function Ws_Link_Insert(linkText text, linkClass integer, LOGOURL text, URL text, addTime timestamp, orderId integer) returns void language sql as $$ insert into Ws_Link(linkText, linkClass, LOGOURL, URL, addTime, orderId) values ($1, $2, $3, $4, $5, $6) $$;
create function Ws_Link_Update(id integer, linkText text, linkClass integer, LOGOURL text, URL text, addTime timestamp, orderId integer) returns void language sql as $$ update Ws_Link set linkText = $2, linkClass = $3, LOGOURL = $4, URL = $5, addTime = $6, orderId = $7 where id = $1 $$;
create function Ws_Log_Insert(logClass integer, addtime timestamp, adderID integer, adderLoginName text, IPAddress text, remark text) returns void language sql as $$ insert into Ws_Log(logClass, addtime, adderID, adderLoginName, IPAddress, remark) values ($1, $2, $3, $4, $5, $6) $$;
create function Ws_Log_Update(id integer, logClass integer, addtime timestamp, adderID integer, adderLoginName text, IPAddress text, remark text) returns void language sql as $$ update Ws_Log set logClass = $2, addtime = $3, adderID = $4, adderLoginName = $5, IPAddress = $6, remark = $7 where id = $1 $$;
create function Ws_Reply_Insert(softID integer, userID integer, userLoginName text, IPAddress text, addTime timestamp, replyContent text, rating integer, hasAud integer) returns void language sql as $$ insert into Ws_Reply(softID, userID, userLoginName, IPAddress, addTime, replyContent, rating, hasAud) values ($1, $2, $3, $4, $5, $6, $7, $8) $$;
create function Ws_Reply_Update(id integer, softID integer, userID integer, userLoginName text, IPAddress text, addTime timestamp, replyContent text, rating integer, hasAud integer) returns void language sql as $$ update Ws_Reply set softID = $2, userID = $3, userLoginName = $4, IPAddress = $5, addTime = $6, replyContent = $7, rating = $8, hasAud = $9 where id = $1 $$;
create function Ws_SoftwareURL_Insert(serviceProvider integer, softID integer, serverName text, URL text) returns void language sql as $$ insert into Ws_SoftwareURL(serviceProvider, softID, serverName, URL) values ($1, $2, $3, $4) $$;
create function Ws_SoftwareURL_Update(id integer, serviceProvider integer, softID integer, serverName text, URL text) returns void language sql as $$ update Ws_SoftwareURL set serviceProvider = $2, softID = $3, serverName = $4, URL = $5 where id = $1 $$;
create function Ws_User_Insert(loginName text, password text, email text, chinaName text, qqNum text, msnNum text, phone text, mobilePhone text, homePage text, address text, intro text, favCount integer, groupID integer, groupName text, moneyCount double precision, pointCount integer, userStatus integer, question text, answer text) returns void language sql as $$ insert into Ws_User(loginName, password, email, chinaName, qqNum, msnNum, phone, mobilePhone, homePage, address, intro, favCount, groupID, groupName, moneyCount, pointCount, userStatus, question, answer) values ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19) $$;
create function Ws_User_Update(id integer, loginName text, password text, email text, chinaName text, qqNum text, msnNum text, phone text, mobilePhone text, homePage text, address text, intro text, favCount integer, groupID integer, groupName text, moneyCount double precision, pointCount integer, userStatus integer, question text, answer text) returns void language sql as $$ update Ws_User set loginName = $2, password = $3, email = $4, chinaName = $5, qqNum = $6, msnNum = $7, phone = $8, mobilePhone = $9, homePage = $10, address = $11, intro = $12, favCount = $13, groupID = $14, groupName = $15, moneyCount = $16, pointCount = $17, userStatus = $18, question = $19, answer = $20 where id = $1 $$;
create function Ws_blockSet_Insert(blockName text, tableName text, columnNames text, cssClass text, sortItem text, m_where text, itemCount integer, cacheTimeOut integer, isStatic integer) returns void language sql as $$ insert into Ws_blockSet(blockName, tableName, columnNames, cssClass, sortItem, m_where, itemCount, cacheTimeOut, isStatic) values ($1, $2, $3, $4, $5, $6, $7, $8, $9) $$;
create function Ws_blockSet_Update(id integer, blockName text, tableName text, columnNames text, cssClass text, sortItem text, m_where text, itemCount integer, cacheTimeOut integer, isStatic integer) returns void language sql as $$ update Ws_blockSet set blockName = $2, tableName = $3, columnNames = $4, cssClass = $5, sortItem = $6, m_where = $7, itemCount = $8, cacheTimeOut = $9, isStatic = $10 where id = $1 $$;
create function Ws_Collect_Insert(rolename text, addtime timestamp, remark text) returns integer language sql as $$ insert into Ws_Collect(rolename, addtime, remark) values ($1, $2, $3) returning id $$;
create function Ws_Collect_Update(id integer, rolename text, addtime timestamp, remark text) returns void language sql as $$ update Ws_Collect set rolename = $2, addtime = $3, remark = $4 where id = $1 $$;
create function Ws_SoftwareClass_Insert(className text, parentClassID integer, lastCountTime timestamp, remark text) returns integer language sql as $$ insert into Ws_SoftwareClass(className, parentClassID, lastCountTime, remark) values ($1, $2, $3, $4) returning id $$;
create function Ws_SoftwareClass_Update(id integer, className text, parentClassID integer, lastCountTime timestamp, remark text) returns void language sql as $$ update Ws_SoftwareClass set className = $2, parentClassID = $3, lastCountTime = $4, remark = $5 where id = $1 $$;
create function Ws_Software_Insert(softName text, softClass integer, softClassName text, addTime timestamp, adderID integer, adderLoginName text, softLanguage text, fileType text, rightType text, runTimeEnvironment text, needPointCount integer, remark text, staticPageURL text, firstChar text, fileSize text, softImage text, officialWebsite text, downCount integer, replyCount integer, isAudit integer, softwareURL text, softwareURLids text) returns integer language sql as $$ insert into Ws_Software(softName, softClass, softClassName, addTime, adderID, adderLoginName, softLanguage, fileType, rightType, runTimeEnvironment, needPointCount, remark, staticPageURL, firstChar, fileSize, softImage, officialWebsite, downCount, replyCount, isAudit, softwareURL, softwareURLids) values ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22) returning id $$;
create function Ws_Software_Update(id integer, softName text, softClass integer, softClassName text, addTime timestamp, adderID integer, adderLoginName text, softLanguage text, fileType text, rightType text, runTimeEnvironment text, needPointCount integer, remark text, staticPageURL text, firstChar text, fileSize text, softImage text, officialWebsite text, downCount integer, replyCount integer, isAudit integer, softwareURL text, softwareURLids text) returns void language sql as $$ update Ws_Software set softName = $2, softClass = $3, softClassName = $4, addTime = $5, adderID = $6, adderLoginName = $7, softLanguage = $8, fileType = $9, rightType = $10, runTimeEnvironment = $11, needPointCount = $12, remark = $13, staticPageURL = $14, firstChar = $15, fileSize = $16, softImage = $17, officialWebsite = $18, downCount = $19, replyCount = $20, isAudit = $21, softwareURL = $22, softwareURLids = $23 where id = $1 $$;
create function Ws_SoftwareCount_Insert(softName text, SoftWareID integer, downCount integer, downYearCount integer, downMonthCount integer, downWeekCount integer, downDayCount integer, recommendCount integer, lastCountTime timestamp) returns void language sql as $$ insert into Ws_SoftwareCount(softName, SoftWareID, downCount, downYearCount, downMonthCount, downWeekCount, downDayCount, recommendCount, lastCountTime) values ($1, $2, $3, $4, $5, $6, $7, $8, $9) $$;
create function Ws_SoftwareCount_Update(id integer, softName text, downCount integer, downYearCount integer, downMonthCount integer, downWeekCount integer, downDayCount integer, recommendCount integer, lastCountTime timestamp) returns void language sql as $$ update Ws_SoftwareCount set softName = $2, downCount = $3, downYearCount = $4, downMonthCount = $5, downWeekCount = $6, downDayCount = $7, recommendCount = $8, lastCountTime = $9 where id = $1 $$;
create function Ws_Link_Delete(id integer) returns void language sql as $$ delete from Ws_Link where id = $1 $$;
create function Ws_Message_Delete(id integer) returns void language sql as $$ delete from Ws_Message where id = $1 $$;
create function Ws_Software_Delete(id integer) returns void language sql as $$ delete from Ws_Software where id = $1 $$;

-- SQL Server's catalog, as the code queries it: each table's own name is its comment, each
-- column's description (MS_Description) is the column's comment.
create view sysobjects as
    select obj_description(c.oid, 'pg_class')::citext as name, 'U'::citext as xtype
    from pg_class c join pg_namespace n on n.oid = c.relnamespace
    where c.relkind = 'r' and n.nspname = 'public';
create schema sys;
create view sys.tables as
    select c.oid as object_id, c.relname::citext as name
    from pg_class c join pg_namespace n on n.oid = c.relnamespace
    where c.relkind = 'r' and n.nspname = 'public';
create view sys.columns as
    select a.attrelid as object_id, a.attnum::integer as column_id, a.attname::citext as name, a.atttypid as system_type_id
    from pg_attribute a where a.attnum > 0 and not a.attisdropped;
create view sys.types as
    select t.oid as system_type_id,
        (case t.typname when 'int4' then 'int' when 'citext' then 'nvarchar' when 'text' then 'ntext'
            when 'timestamp' then 'datetime' when 'float8' then 'float' else t.typname::text end)::citext as name
    from pg_type t;
create view sys.extended_properties as
    select a.attrelid as major_id, a.attnum::integer as minor_id, 'MS_Description'::citext as name, d.description::citext as value
    from pg_attribute a join pg_description d on d.objoid = a.attrelid and d.objsubid = a.attnum;

-- SQL Server converts a number to text for LIKE (the lists search isAudit, hasAud, rating so).
create function int_like(integer, text) returns boolean language sql immutable as $$ select $1::text like $2 $$;
create operator ~~ (leftarg = integer, rightarg = text, function = int_like);

-- Seed: the administrator admin (password admin), one user group, and the front user admin (password admin)
-- that Config/userconfig.xml names as the sender of the welcome message.
insert into Ws_Admin(loginName, password, email, chinaName, adminRight)
    values ('admin', '21232F297A57A5A743894A0E4A801FC3', 'admin@localhost', '管理员', '1');
insert into Ws_Group(groupName, favLimitCount) values ('普通会员', 100);
insert into Ws_User(loginName, password, email, chinaName, favCount, groupID, groupName, moneyCount, pointCount, userStatus)
    values ('admin', '21232F297A57A5A743894A0E4A801FC3', 'admin@localhost', '管理员', 0, 1, '普通会员', 0, 0, 2);
