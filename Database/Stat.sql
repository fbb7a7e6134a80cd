-- 主库 Stat：表、存储过程、初始数据
-- The master database `Stat` for MariaDB (SQL/PSM), served to the program through the SQL Server
-- stand-in (stubs/SqlServer) with sql_mode=MSSQL. Load with the mariadb client into the database
-- `Stat`; loading again keeps the data (tables are created if missing, procedures are replaced,
-- seed rows are added only when missing).
-- Parameter names are those of the data layer's SqlParameters (without @); columns of a table are
-- always written with the table's alias inside procedures, because a bare name that is also a
-- parameter name means the parameter.

SET NAMES utf8mb4;
SET sql_mode = 'MSSQL';

-- ---------------------------------------------------------------------------------------------
-- 表
-- ---------------------------------------------------------------------------------------------

-- 用户（UserGroup 1 为管理员，0 为普通用户；UserState 1 可登录）
CREATE TABLE IF NOT EXISTS Stat_Users (
    UserId INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(100) NOT NULL,
    UserPwd VARCHAR(100) NOT NULL DEFAULT '',
    UserPower TEXT,
    UserEmail VARCHAR(200) NOT NULL DEFAULT '',
    UserState TINYINT NOT NULL DEFAULT 1,
    UserGroup TINYINT NOT NULL DEFAULT 0,
    UserQQ VARCHAR(50) NOT NULL DEFAULT '',
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    SystemID INT NOT NULL DEFAULT 0,
    UNIQUE KEY IX_Stat_Users_UserName (UserName)
) DEFAULT CHARSET = utf8mb4;

-- 网站
CREATE TABLE IF NOT EXISTS Stat_WebSites (
    WebId INT AUTO_INCREMENT PRIMARY KEY,
    WebName VARCHAR(200) NOT NULL DEFAULT '',
    WebUrl VARCHAR(500) NOT NULL DEFAULT '',
    WebState TINYINT NOT NULL DEFAULT 1,
    UserId INT NOT NULL DEFAULT 0,
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ViewSum INT NOT NULL DEFAULT 0,
    IsCodeLock INT NOT NULL DEFAULT 0,
    ShowStype VARCHAR(50) NOT NULL DEFAULT '',
    GatherServerID INT NOT NULL DEFAULT 0,
    ViewStype INT NOT NULL DEFAULT 0,
    OpenItem TEXT,
    KEY IX_Stat_WebSites_UserId (UserId)
) DEFAULT CHARSET = utf8mb4;

-- 日志（Type：1 程序启动停止，2 升级参考，3 程序报错）
CREATE TABLE IF NOT EXISTS Stat_Log (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200) NOT NULL DEFAULT '',
    value MEDIUMTEXT,
    Type INT NOT NULL DEFAULT 0,
    webid INT NOT NULL DEFAULT 0,
    userID INT NOT NULL DEFAULT 0,
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    expansion TEXT
) DEFAULT CHARSET = utf8mb4;

-- 用户反馈、新闻、公告、网站导航：同一结构
CREATE TABLE IF NOT EXISTS Stat_Message (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    title VARCHAR(500) NOT NULL DEFAULT '',
    Author VARCHAR(200) NOT NULL DEFAULT '',
    content MEDIUMTEXT,
    Source VARCHAR(500) NOT NULL DEFAULT '',
    IsPass INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS Stat_News LIKE Stat_Message;
CREATE TABLE IF NOT EXISTS Stat_Notify LIKE Stat_Message;
CREATE TABLE IF NOT EXISTS Stat_Navigate LIKE Stat_Message;

-- 公司信息（title 关于我们，Author 产品介绍，content 联系方式，Source 广告服务）
CREATE TABLE IF NOT EXISTS Stat_Company (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    title MEDIUMTEXT,
    Author MEDIUMTEXT,
    content MEDIUMTEXT,
    Source MEDIUMTEXT,
    IsPass INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) DEFAULT CHARSET = utf8mb4;

-- 广告
CREATE TABLE IF NOT EXISTS Stat_AD (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(200) NOT NULL DEFAULT '',
    Code MEDIUMTEXT,
    State INT NOT NULL DEFAULT 0,
    Posit INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

-- 友情链接、赞助链接
CREATE TABLE IF NOT EXISTS Stat_FriendLink (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    LinkName VARCHAR(200) NOT NULL DEFAULT '',
    LinkImgPath VARCHAR(500) NOT NULL DEFAULT '',
    LinkURL VARCHAR(500) NOT NULL DEFAULT '',
    LinkInfo VARCHAR(1000) NOT NULL DEFAULT '',
    OrderNum INT NOT NULL DEFAULT 0,
    State INT NOT NULL DEFAULT 0,
    Style INT NOT NULL DEFAULT 0,
    cType INT NOT NULL DEFAULT 0,
    Position INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

-- 邮件服务账号
CREATE TABLE IF NOT EXISTS Stat_Stmp (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    MailName VARCHAR(200) NOT NULL DEFAULT '',
    MailPass VARCHAR(200) NOT NULL DEFAULT '',
    MailSmtp VARCHAR(200) NOT NULL DEFAULT '',
    MailContent MEDIUMTEXT,
    State INT NOT NULL DEFAULT 0,
    expansion TEXT
) DEFAULT CHARSET = utf8mb4;

-- 系统设置（expansion：IP库任务模式‖?‖采集延迟‖采集服务器‖）
CREATE TABLE IF NOT EXISTS Stat_System (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    WebName VARCHAR(200) NOT NULL DEFAULT '',
    WebUrl VARCHAR(500) NOT NULL DEFAULT '',
    WebLogo VARCHAR(500) NOT NULL DEFAULT '',
    WebFoot MEDIUMTEXT,
    IsReg INT NOT NULL DEFAULT 1,
    IsUse INT NOT NULL DEFAULT 1,
    Stat MEDIUMTEXT,
    WebCopy MEDIUMTEXT,
    ShowID INT NOT NULL DEFAULT 0,
    RegisterNumber VARCHAR(200) NOT NULL DEFAULT '',
    expansion TEXT
) DEFAULT CHARSET = utf8mb4;

-- 采集服务器（expansion：说明|||速度）
CREATE TABLE IF NOT EXISTS Stat_GatherServer (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ServerName VARCHAR(200) NOT NULL DEFAULT '',
    ServerDomain TEXT,
    IsUse INT NOT NULL DEFAULT 0,
    IsOpen INT NOT NULL DEFAULT 0,
    expansion TEXT,
    Addtime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) DEFAULT CHARSET = utf8mb4;

-- 网站栏目、内容规则
CREATE TABLE IF NOT EXISTS Stat_WebsiteStructure (
    id INT AUTO_INCREMENT PRIMARY KEY,
    Webid INT NOT NULL DEFAULT 0,
    Name VARCHAR(200) NOT NULL DEFAULT '',
    Rule TEXT,
    Type INT NOT NULL DEFAULT 0,
    Sort INT NOT NULL DEFAULT 0,
    IsUse INT NOT NULL DEFAULT 1,
    AddUserId INT NOT NULL DEFAULT 0,
    AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_Stat_WebsiteStructure_Webid (Webid)
) DEFAULT CHARSET = utf8mb4;

-- IP库：一行一个IP段（IP的数值，首尾都含）
CREATE TABLE IF NOT EXISTS Stat_IP (
    id INT AUTO_INCREMENT PRIMARY KEY,
    StartIPNo BIGINT NOT NULL,
    EndIPNo BIGINT NOT NULL,
    IPinfo VARCHAR(500) NOT NULL DEFAULT '',
    Area1 INT NOT NULL DEFAULT 0,
    Tele VARCHAR(100) NOT NULL DEFAULT '',
    KEY IX_Stat_IP_Start (StartIPNo)
) DEFAULT CHARSET = utf8mb4;

-- 网站访问的历史最高（每站一行）
CREATE TABLE IF NOT EXISTS Stat_ViewTop (
    id INT AUTO_INCREMENT PRIMARY KEY,
    webid INT NOT NULL,
    pvCount BIGINT NOT NULL DEFAULT 0,
    ipCount BIGINT NOT NULL DEFAULT 0,
    uvCount BIGINT NOT NULL DEFAULT 0,
    nuvCount BIGINT NOT NULL DEFAULT 0,
    timeCount BIGINT NOT NULL DEFAULT 0,
    otimeCount BIGINT NOT NULL DEFAULT 0,
    PVtop INT NOT NULL DEFAULT 0,
    PVtime DATETIME NULL,
    IPtop INT NOT NULL DEFAULT 0,
    IPtime DATETIME NULL,
    UVtop INT NOT NULL DEFAULT 0,
    UVtime DATETIME NULL,
    NuvTop INT NOT NULL DEFAULT 0,
    NuvTime DATETIME NULL,
    timeTop INT NOT NULL DEFAULT 0,
    timeTime DATETIME NULL,
    otimeTop INT NOT NULL DEFAULT 0,
    otimeTime DATETIME NULL,
    UNIQUE KEY UX_Stat_ViewTop_webid (webid)
) DEFAULT CHARSET = utf8mb4;

-- 搜索引擎关键词（每站每天每个引擎、关键词一行）
CREATE TABLE IF NOT EXISTS Stat_ViewEngine (
    id INT AUTO_INCREMENT PRIMARY KEY,
    Webid INT NOT NULL DEFAULT 0,
    Soid INT NOT NULL DEFAULT 0,
    soKeyWord VARCHAR(255) NOT NULL DEFAULT '',
    pvCount INT NOT NULL DEFAULT 0,
    ipCount INT NOT NULL DEFAULT 0,
    uvCount INT NOT NULL DEFAULT 0,
    vYear INT NOT NULL DEFAULT 0,
    vMonth INT NOT NULL DEFAULT 0,
    vDay INT NOT NULL DEFAULT 0,
    vDate DATETIME NULL DEFAULT (STR_TO_DATE(CONCAT_WS('-', vYear, vMonth, vDay), '%Y-%c-%e')),
    KEY IX_Stat_ViewEngine_Webid (Webid, vDate)
) DEFAULT CHARSET = utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- 通用：T-SQL 片段转为 MariaDB 写法，拼出语句并执行
-- ---------------------------------------------------------------------------------------------

DELIMITER $$

-- 片段开头的 top N（或 top (N)）中的 N，没有时为 NULL
CREATE OR REPLACE FUNCTION Stat_SqlTop(txt TEXT) RETURNS INT DETERMINISTIC
BEGIN
    IF txt IS NULL OR txt NOT REGEXP '^[[:space:]]*[Tt][Oo][Pp][[:space:]]*[(]?[[:space:]]*[0-9]+' THEN
        RETURN NULL;
    END IF;
    RETURN CAST(REGEXP_SUBSTR(txt, '[0-9]+') AS UNSIGNED);
END$$

-- 去掉开头的 top N，isnull( 改为 IFNULL(，getdate() 改为 NOW()，len( 改为 CHAR_LENGTH(
CREATE OR REPLACE FUNCTION Stat_SqlText(txt TEXT) RETURNS TEXT DETERMINISTIC
BEGIN
    IF txt IS NULL THEN
        RETURN NULL;
    END IF;
    SET txt = REGEXP_REPLACE(txt, '(?i)^\\s*top\\s*\\(?\\s*[0-9]+\\s*\\)?\\s*', '');
    SET txt = REGEXP_REPLACE(txt, '(?i)\\bisnull\\s*\\(', 'IFNULL(');
    SET txt = REGEXP_REPLACE(txt, '(?i)\\bgetdate\\s*\\(\\s*\\)', 'NOW()');
    SET txt = REGEXP_REPLACE(txt, '(?i)\\blen\\s*\\(', 'CHAR_LENGTH(');
    RETURN txt;
END$$

-- SELECT 语句：列（可带 top N）、表、条件（可空）、其余子句（ORDER BY 等，可空）
CREATE OR REPLACE FUNCTION Stat_SqlSelect(cells TEXT, tbl TEXT, cond TEXT, tail TEXT) RETURNS TEXT DETERMINISTIC
BEGIN
    DECLARE n INT DEFAULT Stat_SqlTop(cells);
    RETURN CONCAT('SELECT ', IFNULL(NULLIF(TRIM(Stat_SqlText(cells)), ''), '*'),
                  ' FROM ', tbl,
                  IF(IFNULL(TRIM(cond), '') = '', '', CONCAT(' WHERE ', Stat_SqlText(cond))),
                  IFNULL(CONCAT(' ', tail), ''),
                  IF(n IS NULL, '', CONCAT(' LIMIT ', n)));
END$$

-- 表名：简单的名字加上引号，其他（如联接）原样
CREATE OR REPLACE FUNCTION Stat_SqlTable(tbl TEXT) RETURNS TEXT DETERMINISTIC
BEGIN
    SET tbl = TRIM(tbl);
    IF tbl REGEXP '^\\[.*\\]$' THEN
        SET tbl = SUBSTRING(tbl, 2, CHAR_LENGTH(tbl) - 2);
    END IF;
    IF tbl REGEXP '^[A-Za-z0-9_]+$' THEN
        RETURN CONCAT('`', tbl, '`');
    END IF;
    RETURN tbl;
END$$

-- 执行拼好的语句；语句中的值由会话变量 @p_* 传入
CREATE OR REPLACE PROCEDURE Stat_SqlExec(IN txt TEXT)
BEGIN
    SET @stat_sql = txt;
    PREPARE stat_stmt FROM @stat_sql;
    EXECUTE stat_stmt;
    DEALLOCATE PREPARE stat_stmt;
END$$

-- 表是否存在于当前库
CREATE OR REPLACE FUNCTION Stat_TableExists(tbl VARCHAR(200)) RETURNS INT READS SQL DATA
BEGIN
    RETURN (SELECT COUNT(*) FROM information_schema.TABLES t
            WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_NAME = tbl);
END$$

-- 按年分表：prefix+年份，从 y1 到 y2 中存在的表，逐个 SELECT cells ... WHERE cond 后 UNION ALL；
-- 一个也没有时，用今年的表并且不取行
CREATE OR REPLACE FUNCTION Stat_SqlYearUnion(prefix VARCHAR(100), cells TEXT, cond TEXT, y1 INT, y2 INT) RETURNS TEXT READS SQL DATA
BEGIN
    DECLARE txt TEXT DEFAULT '';
    DECLARE y INT DEFAULT y1;
    WHILE y <= y2 DO
        IF Stat_TableExists(CONCAT(prefix, y)) > 0 THEN
            SET txt = CONCAT(txt, IF(txt = '', '', ' UNION ALL '), Stat_SqlSelect(cells, CONCAT('`', prefix, y, '`'), cond, NULL));
        END IF;
        SET y = y + 1;
    END WHILE;
    IF txt = '' THEN
        SET txt = Stat_SqlSelect(cells, CONCAT('`', prefix, YEAR(NOW()), '`'), '1=0', NULL);
    END IF;
    RETURN txt;
END$$

-- 分页的 SELECT：第 PageIndex 页（每页 PageSize 行），按 fldName 排序；
-- OrderType 0 为顺序，非 0 为倒序（见 002 ProGetList 的参数说明）
CREATE OR REPLACE FUNCTION Stat_SqlPage(tblName TEXT, strGetFields TEXT, fldName TEXT, strWhere TEXT,
    OrderType VARCHAR(10), PageSize INT, PageIndex INT) RETURNS TEXT DETERMINISTIC
BEGIN
    DECLARE size INT DEFAULT IFNULL(PageSize, 10);
    DECLARE idx INT DEFAULT GREATEST(IFNULL(PageIndex, 1), 1);
    RETURN CONCAT(
        Stat_SqlSelect(strGetFields, Stat_SqlTable(tblName), strWhere,
                       CONCAT('ORDER BY ', fldName, IF(IFNULL(OrderType, '0') IN ('0', ''), ' ASC', ' DESC'))),
        ' LIMIT ', size, ' OFFSET ', (idx - 1) * size);
END$$

-- 分页（两个库都有）：先返回第 PageIndex 页的行，再返回符合条件的总数
CREATE OR REPLACE PROCEDURE Stat_PageIndex(
    IN tblName TEXT, IN strGetFields TEXT, IN fldName TEXT, IN strWhere TEXT,
    IN OrderType VARCHAR(10), IN PageSize INT, IN PageIndex INT)
BEGIN
    CALL Stat_SqlExec(Stat_SqlPage(tblName, strGetFields, fldName, strWhere, OrderType, PageSize, PageIndex));
    CALL Stat_SqlExec(Stat_SqlSelect('COUNT(*)', Stat_SqlTable(tblName), strWhere, NULL));
END$$

-- ---------------------------------------------------------------------------------------------
-- 按年的统计表（今年和明年在装载时建立；以后每年由 Stat_CreateYearTables 建立）
-- ---------------------------------------------------------------------------------------------

-- 日期列 vDate：写入时没给就由 vYear、vMonth、vDay 得出
CREATE OR REPLACE FUNCTION Stat_SqlVDate() RETURNS TEXT DETERMINISTIC
BEGIN
    RETURN 'vDate DATETIME NULL DEFAULT (STR_TO_DATE(CONCAT_WS(''-'', vYear, vMonth, vDay), ''%Y-%c-%e''))';
END$$

-- 一个项目的年表：Stat_<项目>_<年>，项目列 keyName（keyType 为 INT 或 VARCHAR）
CREATE OR REPLACE PROCEDURE Stat_CreateItemTable(IN item VARCHAR(50), IN keyName VARCHAR(50), IN keyType VARCHAR(20), IN y INT)
BEGIN
    CALL Stat_SqlExec(CONCAT('CREATE TABLE IF NOT EXISTS `Stat_', item, '_', y, '` (',
        'id INT AUTO_INCREMENT PRIMARY KEY, Webid INT NOT NULL DEFAULT 0, ',
        '`', keyName, '` ', IF(keyType = 'INT', 'INT NULL', 'VARCHAR(1000) NULL'), ', ',
        'pvCount INT NOT NULL DEFAULT 0, ipCount INT NOT NULL DEFAULT 0, uvCount INT NOT NULL DEFAULT 0, ',
        'nuvCount INT NOT NULL DEFAULT 0, timCount INT NOT NULL DEFAULT 0, otimCount INT NOT NULL DEFAULT 0, ',
        'vYear INT NOT NULL DEFAULT 0, vMonth INT NOT NULL DEFAULT 0, vDay INT NOT NULL DEFAULT 0, ', Stat_SqlVDate(), ', ',
        'KEY IX_Webid_vDate (Webid, vDate)) DEFAULT CHARSET = utf8mb4'));
    CALL Stat_SqlExec(CONCAT('ALTER TABLE `Stat_', item, '_', y, '` MODIFY ', Stat_SqlVDate()));
END$$

CREATE OR REPLACE PROCEDURE Stat_CreateYearTables(IN y INT)
BEGIN
    CALL Stat_SqlExec(CONCAT('CREATE TABLE IF NOT EXISTS `Stat_ViewDay_', y, '` (',
        'id INT AUTO_INCREMENT PRIMARY KEY, Webid INT NOT NULL DEFAULT 0, ',
        'pvCount INT NOT NULL DEFAULT 0, ipCount INT NOT NULL DEFAULT 0, cusCount INT NOT NULL DEFAULT 0, ',
        'newCount INT NOT NULL DEFAULT 0, timCount INT NOT NULL DEFAULT 0, otimCount INT NOT NULL DEFAULT 0, ',
        'vYear INT NOT NULL DEFAULT 0, vMonth TINYINT UNSIGNED NOT NULL DEFAULT 0, vDay INT NOT NULL DEFAULT 0, ',
        'vWeek INT NOT NULL DEFAULT 0, vWeekday TINYINT UNSIGNED NOT NULL DEFAULT 0, ', Stat_SqlVDate(), ', ',
        'IsWeek INT NOT NULL DEFAULT 0, IsWeekDay INT NOT NULL DEFAULT 0, IsMonth INT NOT NULL DEFAULT 0, IsYear INT NOT NULL DEFAULT 0, ',
        'KEY IX_Webid_vDate (Webid, vDate), KEY IX_vDate (vDate)) DEFAULT CHARSET = utf8mb4'));
    CALL Stat_SqlExec(CONCAT('ALTER TABLE `Stat_ViewDay_', y, '` MODIFY ', Stat_SqlVDate()));
    CALL Stat_SqlExec(CONCAT('CREATE TABLE IF NOT EXISTS `Stat_ViewHour_', y, '` (',
        'id INT AUTO_INCREMENT PRIMARY KEY, Webid INT NOT NULL DEFAULT 0, ',
        'pvCount INT NOT NULL DEFAULT 0, ipCount INT NOT NULL DEFAULT 0, cusCount INT NOT NULL DEFAULT 0, ',
        'newCount INT NOT NULL DEFAULT 0, timCount INT NOT NULL DEFAULT 0, otimCount INT NOT NULL DEFAULT 0, ',
        'vYear INT NOT NULL DEFAULT 0, vMonth INT NOT NULL DEFAULT 0, vDay INT NOT NULL DEFAULT 0, vHour INT NOT NULL DEFAULT 0, ',
        'KEY IX_Webid_Date (Webid, vYear, vMonth, vDay)) DEFAULT CHARSET = utf8mb4'));
    CALL Stat_SqlExec(CONCAT('CREATE TABLE IF NOT EXISTS `Stat_EngineDetail_', y, '` (',
        'id BIGINT AUTO_INCREMENT PRIMARY KEY, Webid INT NOT NULL DEFAULT 0, Egid INT NOT NULL DEFAULT 0, ',
        'EgKeyword VARCHAR(255) NOT NULL DEFAULT '''', IP VARCHAR(50) NOT NULL DEFAULT '''', ViewTime DATETIME NULL, ',
        'UrlPage VARCHAR(1000) NULL, UrlFrom VARCHAR(1000) NULL, Area1 INT NOT NULL DEFAULT 0, ',
        'KEY IX_Webid_ViewTime (Webid, ViewTime)) DEFAULT CHARSET = utf8mb4'));
    CALL Stat_CreateItemTable('ViewAlexa', 'IsAlexa', 'INT', y);
    CALL Stat_CreateItemTable('ViewBrowser', 'BranId', 'INT', y);
    CALL Stat_CreateItemTable('ViewClrVersion', 'NetFW', 'INT', y);
    CALL Stat_CreateItemTable('ViewColorDepth', 'ColorDepth', 'INT', y);
    CALL Stat_CreateItemTable('ViewColumn', 'CoId', 'INT', y);
    CALL Stat_CreateItemTable('ViewContent', 'CtId', 'INT', y);
    CALL Stat_CreateItemTable('ViewDomain', 'Domain', 'VARCHAR', y);
    CALL Stat_CreateItemTable('ViewEnter', 'UrlPage', 'VARCHAR', y);
    CALL Stat_CreateItemTable('ViewIP', 'IP', 'VARCHAR', y);
    CALL Stat_CreateItemTable('ViewJavaApplet', 'IsJava', 'INT', y);
    CALL Stat_CreateItemTable('ViewLanguage', 'Lang', 'INT', y);
    CALL Stat_CreateItemTable('ViewProvince', 'Area1', 'INT', y);
    CALL Stat_CreateItemTable('ViewSoid', 'Soid', 'INT', y);
    CALL Stat_CreateItemTable('ViewResolve', 'PxId', 'INT', y);
    CALL Stat_CreateItemTable('ViewReturnuser', 'View_Alone', 'INT', y);
    CALL Stat_CreateItemTable('ViewSystem', 'OprId', 'INT', y);
    CALL Stat_CreateItemTable('ViewUrlFrom', 'UrlFrom', 'VARCHAR', y);
    CALL Stat_CreateItemTable('ViewUrlPage', 'UrlPage', 'VARCHAR', y);
END$$

DELIMITER ;

ALTER TABLE Stat_ViewEngine MODIFY vDate DATETIME NULL DEFAULT (STR_TO_DATE(CONCAT_WS('-', vYear, vMonth, vDay), '%Y-%c-%e'));
CALL Stat_CreateYearTables(YEAR(NOW()));
CALL Stat_CreateYearTables(YEAR(NOW()) + 1);

DELIMITER $$

-- ---------------------------------------------------------------------------------------------
-- 广告 Stat_AD*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_ADInsert(IN id INT, IN Title TEXT, IN Code MEDIUMTEXT, IN Posit INT, IN State INT)
BEGIN
    INSERT INTO Stat_AD (Title, Code, Posit, State) VALUES (IFNULL(Title, ''), Code, IFNULL(Posit, 0), IFNULL(State, 0));
END$$

CREATE OR REPLACE PROCEDURE Stat_ADUpdate(IN id INT, IN Title TEXT, IN Code MEDIUMTEXT, IN Posit INT, IN State INT)
BEGIN
    UPDATE Stat_AD a SET a.Title = IFNULL(Title, ''), a.Code = Code, a.Posit = IFNULL(Posit, 0), a.State = IFNULL(State, 0)
    WHERE a.ID = id;
END$$

CREATE OR REPLACE PROCEDURE Stat_ADDelete(IN id INT)
BEGIN
    DELETE a FROM Stat_AD a WHERE a.ID = id;
END$$

CREATE OR REPLACE PROCEDURE Stat_ADLoadAll()
BEGIN
    SELECT a.ID, a.Title, a.Code, a.State, a.Posit FROM Stat_AD a ORDER BY a.ID DESC;
END$$

CREATE OR REPLACE PROCEDURE Stat_ADLoadByID(IN id INT)
BEGIN
    SELECT a.ID, a.Title, a.Code, a.State, a.Posit FROM Stat_AD a WHERE a.ID = id;
END$$

CREATE OR REPLACE PROCEDURE Stat_ADLoadByPosit(IN Posit INT)
BEGIN
    SELECT a.ID, a.Title, a.Code, a.State, a.Posit FROM Stat_AD a WHERE a.Posit = Posit ORDER BY a.ID DESC;
END$$

-- ---------------------------------------------------------------------------------------------
-- 友情链接 Stat_FriendLink*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_FriendLinkInsert(IN LinkName TEXT, IN LinkImgPath TEXT, IN LinkURL TEXT, IN LinkInfo TEXT,
    IN OrderNum INT, IN State INT, IN Style INT, IN cType INT, IN Position INT, IN ID INT)
BEGIN
    INSERT INTO Stat_FriendLink (LinkName, LinkImgPath, LinkURL, LinkInfo, OrderNum, State, Style, cType, Position)
    VALUES (IFNULL(LinkName, ''), IFNULL(LinkImgPath, ''), IFNULL(LinkURL, ''), IFNULL(LinkInfo, ''),
            IFNULL(OrderNum, 0), IFNULL(State, 0), IFNULL(Style, 0), IFNULL(cType, 0), IFNULL(Position, 0));
END$$

CREATE OR REPLACE PROCEDURE Stat_FriendLinkUpdate(IN LinkName TEXT, IN LinkImgPath TEXT, IN LinkURL TEXT, IN LinkInfo TEXT,
    IN OrderNum INT, IN State INT, IN Style INT, IN cType INT, IN Position INT, IN ID INT)
BEGIN
    UPDATE Stat_FriendLink f SET f.LinkName = IFNULL(LinkName, ''), f.LinkImgPath = IFNULL(LinkImgPath, ''),
        f.LinkURL = IFNULL(LinkURL, ''), f.LinkInfo = IFNULL(LinkInfo, ''), f.OrderNum = IFNULL(OrderNum, 0),
        f.State = IFNULL(State, 0), f.Style = IFNULL(Style, 0), f.cType = IFNULL(cType, 0), f.Position = IFNULL(Position, 0)
    WHERE f.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_FriendLinkDelete(IN ID INT)
BEGIN
    DELETE f FROM Stat_FriendLink f WHERE f.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_FriendLinkLoadAll()
BEGIN
    SELECT f.ID, f.LinkName, f.LinkImgPath, f.LinkURL, f.LinkInfo, f.OrderNum, f.State, f.Style, f.cType, f.Position
    FROM Stat_FriendLink f ORDER BY f.OrderNum, f.ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_FriendLinkLoadById(IN ID INT)
BEGIN
    SELECT f.ID, f.LinkName, f.LinkImgPath, f.LinkURL, f.LinkInfo, f.OrderNum, f.State, f.Style, f.cType, f.Position
    FROM Stat_FriendLink f WHERE f.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_FriendLinkLoadByCType(IN cType INT)
BEGIN
    SELECT f.ID, f.LinkName, f.LinkImgPath, f.LinkURL, f.LinkInfo, f.OrderNum, f.State, f.Style, f.cType, f.Position
    FROM Stat_FriendLink f WHERE f.cType = cType ORDER BY f.OrderNum, f.ID;
END$$

-- 前 num 个指定样式、状态、类别的链接
CREATE OR REPLACE PROCEDURE Stat_FriendLinkLoadByTopStyleStateCType(IN num INT, IN Style INT, IN State INT, IN cType INT)
BEGIN
    SELECT f.ID, f.LinkName, f.LinkImgPath, f.LinkURL, f.LinkInfo, f.OrderNum, f.State, f.Style, f.cType, f.Position
    FROM Stat_FriendLink f WHERE f.Style = Style AND f.State = State AND f.cType = cType
    ORDER BY f.OrderNum, f.ID LIMIT num;
END$$

-- 前 num 个指定位置、样式、状态、类别的链接
CREATE OR REPLACE PROCEDURE Stat_FriendLinkLoadByTopPositionStyleStateCType(IN num INT, IN Style INT, IN State INT, IN cType INT, IN Position INT)
BEGIN
    SELECT f.ID, f.LinkName, f.LinkImgPath, f.LinkURL, f.LinkInfo, f.OrderNum, f.State, f.Style, f.cType, f.Position
    FROM Stat_FriendLink f WHERE f.Position = Position AND f.Style = Style AND f.State = State AND f.cType = cType
    ORDER BY f.OrderNum, f.ID LIMIT num;
END$$

-- ---------------------------------------------------------------------------------------------
-- 采集服务器 Stat_GatherServer*
-- ---------------------------------------------------------------------------------------------

-- DataTable_Action_：Insert / Update / Delete
CREATE OR REPLACE PROCEDURE Stat_GatherServer_InsertUpdateDelete(IN ID INT, IN ServerName TEXT, IN ServerDomain TEXT,
    IN IsUse INT, IN IsOpen INT, IN expansion TEXT, IN DataTable_Action_ VARCHAR(20))
BEGIN
    IF DataTable_Action_ = 'Insert' THEN
        INSERT INTO Stat_GatherServer (ServerName, ServerDomain, IsUse, IsOpen, expansion, Addtime)
        VALUES (IFNULL(ServerName, ''), ServerDomain, IFNULL(IsUse, 0), IFNULL(IsOpen, 0), expansion, NOW());
    ELSEIF DataTable_Action_ = 'Update' THEN
        UPDATE Stat_GatherServer g SET g.ServerName = IFNULL(ServerName, ''), g.ServerDomain = ServerDomain,
            g.IsUse = IFNULL(IsUse, 0), g.IsOpen = IFNULL(IsOpen, 0), g.expansion = expansion
        WHERE g.ID = ID;
    ELSEIF DataTable_Action_ = 'Delete' THEN
        DELETE g FROM Stat_GatherServer g WHERE g.ID = ID;
    END IF;
END$$

CREATE OR REPLACE PROCEDURE Stat_GatherServer_id_Get(IN ID INT)
BEGIN
    SELECT g.ID, g.ServerName, g.ServerDomain, g.IsUse, g.IsOpen, g.expansion, g.Addtime FROM Stat_GatherServer g WHERE g.ID = ID;
END$$

-- ---------------------------------------------------------------------------------------------
-- IP库
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_IpLoadByIPNO(IN IPNO BIGINT)
BEGIN
    SELECT IPNO AS ipno, i.IPinfo, i.Area1, i.Tele FROM Stat_IP i
    WHERE i.StartIPNo <= IPNO AND i.EndIPNo >= IPNO
    ORDER BY i.StartIPNo DESC LIMIT 1;
END$$

-- ---------------------------------------------------------------------------------------------
-- 日志
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_Log_InsertUpdateDelete(IN DataTable_Action_ VARCHAR(20), IN ID INT, IN name TEXT,
    IN value MEDIUMTEXT, IN Type INT, IN webid INT, IN userID INT, IN expansion TEXT)
BEGIN
    IF DataTable_Action_ = 'Insert' THEN
        INSERT INTO Stat_Log (name, value, Type, webid, userID, AddTime, expansion)
        VALUES (IFNULL(name, ''), value, IFNULL(Type, 0), IFNULL(webid, 0), IFNULL(userID, 0), NOW(), expansion);
    ELSEIF DataTable_Action_ = 'Update' THEN
        UPDATE Stat_Log l SET l.name = IFNULL(name, ''), l.value = value, l.Type = IFNULL(Type, 0),
            l.webid = IFNULL(webid, 0), l.userID = IFNULL(userID, 0), l.expansion = expansion
        WHERE l.ID = ID;
    ELSEIF DataTable_Action_ = 'Delete' THEN
        DELETE l FROM Stat_Log l WHERE l.ID = ID;
    END IF;
END$$

-- ---------------------------------------------------------------------------------------------
-- 用户反馈、网站导航、新闻、公告、公司信息：同一结构的表，共用下面两个过程
-- ---------------------------------------------------------------------------------------------

-- 新增（Insert）、修改（Update）、删除（Delete）表 tbl 中的一行
CREATE OR REPLACE PROCEDURE Stat_MsgSave(IN tbl VARCHAR(50), IN action VARCHAR(10), IN id INT, IN title MEDIUMTEXT,
    IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT, IN IsPass INT, IN IsTop INT)
BEGIN
    SET @p_id = id, @p_title = IFNULL(title, ''), @p_author = IFNULL(Author, ''), @p_content = content,
        @p_source = IFNULL(Source, ''), @p_ispass = IFNULL(IsPass, 0), @p_istop = IFNULL(IsTop, 0);
    CALL Stat_SqlExec(CASE action
        WHEN 'Insert' THEN CONCAT('INSERT INTO ', tbl, ' (title, Author, content, Source, IsPass, IsTop, AddTime) ',
                                  'VALUES (@p_title, @p_author, @p_content, @p_source, @p_ispass, @p_istop, NOW())')
        WHEN 'Update' THEN CONCAT('UPDATE ', tbl, ' SET title = @p_title, Author = @p_author, content = @p_content, ',
                                  'Source = @p_source, IsPass = @p_ispass, IsTop = @p_istop WHERE ID = @p_id')
        ELSE CONCAT('DELETE FROM ', tbl, ' WHERE ID = @p_id') END);
END$$

-- 表 tbl 中 col（ID、IsPass、IsTop，为空时全部）等于 val 的行，按 orderBy 排列，最多 num 行（为空时不限）
CREATE OR REPLACE PROCEDURE Stat_MsgLoad(IN tbl VARCHAR(50), IN col VARCHAR(20), IN val INT, IN orderBy VARCHAR(100), IN num INT)
BEGIN
    SET @p_val = val;
    CALL Stat_SqlExec(CONCAT('SELECT ID, title, Author, content, Source, IsPass, IsTop, AddTime FROM ', tbl,
        IFNULL(CONCAT(' WHERE ', col, ' = @p_val'), ''), ' ORDER BY ', orderBy,
        IFNULL(CONCAT(' LIMIT ', num), '')));
END$$

-- ---------------------------------------------------------------------------------------------
-- 用户反馈 Stat_Message*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_MessageInsert(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Message', 'Insert', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageUpdate(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Message', 'Update', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageDelete(IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Message', 'Delete', id, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageLoadAll()
BEGIN
    CALL Stat_MsgLoad('Stat_Message', NULL, NULL, 'ID DESC', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageLoadById(IN id INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Message', 'ID', id, 'ID', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageLoadByIspass(IN Num INT, IN IsPass INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Message', 'IsPass', IsPass, 'IsTop DESC, ID DESC', Num);
END$$

CREATE OR REPLACE PROCEDURE Stat_MessageLoadByIstop(IN Num INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Message', 'IsTop', IsTop, 'ID DESC', Num);
END$$

-- ---------------------------------------------------------------------------------------------
-- 网站导航 Stat_Navigate*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_NavigateInsert(IN id INT, IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgSave('Stat_Navigate', 'Insert', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateUpdate(IN id INT, IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgSave('Stat_Navigate', 'Update', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateDelete(IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Navigate', 'Delete', id, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateLoadAll()
BEGIN
    CALL Stat_MsgLoad('Stat_Navigate', NULL, NULL, 'IsTop DESC, ID DESC', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateLoadById(IN id INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Navigate', 'ID', id, 'ID', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateLoadByIsPass(IN Sum INT, IN IsPass INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Navigate', 'IsPass', IsPass, 'IsTop DESC, ID DESC', Sum);
END$$

CREATE OR REPLACE PROCEDURE Stat_NavigateLoadByIstop(IN Sum INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Navigate', 'IsTop', IsTop, 'ID DESC', Sum);
END$$

-- ---------------------------------------------------------------------------------------------
-- 新闻 Stat_News*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_NewsInsert(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_News', 'Insert', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsUpdate(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_News', 'Update', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsDelete(IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_News', 'Delete', id, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsLoadAll()
BEGIN
    CALL Stat_MsgLoad('Stat_News', NULL, NULL, 'ID DESC', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsLoadById(IN id INT)
BEGIN
    CALL Stat_MsgLoad('Stat_News', 'ID', id, 'ID', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsLoadByIspass(IN Num INT, IN IsPass INT)
BEGIN
    CALL Stat_MsgLoad('Stat_News', 'IsPass', IsPass, 'IsTop DESC, ID DESC', Num);
END$$

CREATE OR REPLACE PROCEDURE Stat_NewsLoadByIstop(IN Num INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgLoad('Stat_News', 'IsTop', IsTop, 'ID DESC', Num);
END$$

-- ---------------------------------------------------------------------------------------------
-- 网站公告 Stat_Notify*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_NotifyInsert(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Notify', 'Insert', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyUpdate(IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT, IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Notify', 'Update', id, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyDelete(IN id INT)
BEGIN
    CALL Stat_MsgSave('Stat_Notify', 'Delete', id, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyLoadAll()
BEGIN
    CALL Stat_MsgLoad('Stat_Notify', NULL, NULL, 'ID DESC', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyLoadById(IN id INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Notify', 'ID', id, 'ID', NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyLoadByIsPass(IN Num INT, IN IsPass INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Notify', 'IsPass', IsPass, 'IsTop DESC, ID DESC', Num);
END$$

CREATE OR REPLACE PROCEDURE Stat_NotifyLoadByIstop(IN Num INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgLoad('Stat_Notify', 'IsTop', IsTop, 'ID DESC', Num);
END$$

-- ---------------------------------------------------------------------------------------------
-- 公司信息 Stat_Company*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_CompanyInsert(IN ID INT, IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgSave('Stat_Company', 'Insert', ID, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_CompanyUpdate(IN ID INT, IN title MEDIUMTEXT, IN Author MEDIUMTEXT, IN content MEDIUMTEXT, IN Source MEDIUMTEXT,
    IN IsPass INT, IN IsTop INT)
BEGIN
    CALL Stat_MsgSave('Stat_Company', 'Update', ID, title, Author, content, Source, IsPass, IsTop);
END$$

CREATE OR REPLACE PROCEDURE Stat_CompanyDelete(IN ID INT)
BEGIN
    CALL Stat_MsgSave('Stat_Company', 'Delete', ID, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

CREATE OR REPLACE PROCEDURE Stat_CompanyLoadAll()
BEGIN
    CALL Stat_MsgLoad('Stat_Company', NULL, NULL, 'ID', NULL);
END$$

-- ---------------------------------------------------------------------------------------------
-- 邮件服务 Stat_Stmp*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_StmpInsert(IN ID INT, IN MailName TEXT, IN MailPass TEXT, IN MailSmtp TEXT,
    IN MailContent MEDIUMTEXT, IN State INT, IN expansion TEXT)
BEGIN
    INSERT INTO Stat_Stmp (MailName, MailPass, MailSmtp, MailContent, State, expansion)
    VALUES (IFNULL(MailName, ''), IFNULL(MailPass, ''), IFNULL(MailSmtp, ''), MailContent, IFNULL(State, 0), expansion);
END$$

CREATE OR REPLACE PROCEDURE Stat_StmpUpdate(IN ID INT, IN MailName TEXT, IN MailPass TEXT, IN MailSmtp TEXT,
    IN MailContent MEDIUMTEXT, IN State INT, IN expansion TEXT)
BEGIN
    UPDATE Stat_Stmp s SET s.MailName = IFNULL(MailName, ''), s.MailPass = IFNULL(MailPass, ''), s.MailSmtp = IFNULL(MailSmtp, ''),
        s.MailContent = MailContent, s.State = IFNULL(State, 0), s.expansion = expansion
    WHERE s.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_StmpDelete(IN ID INT)
BEGIN
    DELETE s FROM Stat_Stmp s WHERE s.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_StmpLoadById(IN ID INT)
BEGIN
    SELECT s.ID, s.MailName, s.MailPass, s.MailSmtp, s.MailContent, s.State, s.expansion FROM Stat_Stmp s WHERE s.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_StmpLoadAll()
BEGIN
    SELECT s.ID, s.MailName, s.MailPass, s.MailSmtp, s.MailContent, s.State, s.expansion FROM Stat_Stmp s ORDER BY s.ID;
END$$

-- ---------------------------------------------------------------------------------------------
-- 系统设置 Stat_System*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_SystemInsert(IN WebName TEXT, IN WebUrl TEXT, IN WebLogo TEXT, IN WebFoot MEDIUMTEXT,
    IN IsReg INT, IN IsUse INT, IN Stat MEDIUMTEXT, IN WebCopy MEDIUMTEXT, IN ShowID INT, IN expansion TEXT, IN ID INT)
BEGIN
    INSERT INTO Stat_System (WebName, WebUrl, WebLogo, WebFoot, IsReg, IsUse, Stat, WebCopy, ShowID, expansion)
    VALUES (IFNULL(WebName, ''), IFNULL(WebUrl, ''), IFNULL(WebLogo, ''), WebFoot, IFNULL(IsReg, 0), IFNULL(IsUse, 0),
            Stat, WebCopy, IFNULL(ShowID, 0), expansion);
END$$

CREATE OR REPLACE PROCEDURE Stat_SystemUpdate(IN WebName TEXT, IN WebUrl TEXT, IN WebLogo TEXT, IN WebFoot MEDIUMTEXT,
    IN IsReg INT, IN IsUse INT, IN Stat MEDIUMTEXT, IN WebCopy MEDIUMTEXT, IN ShowID INT, IN expansion TEXT, IN ID INT)
BEGIN
    UPDATE Stat_System s SET s.WebName = IFNULL(WebName, ''), s.WebUrl = IFNULL(WebUrl, ''), s.WebLogo = IFNULL(WebLogo, ''),
        s.WebFoot = WebFoot, s.IsReg = IFNULL(IsReg, 0), s.IsUse = IFNULL(IsUse, 0), s.Stat = Stat, s.WebCopy = WebCopy,
        s.ShowID = IFNULL(ShowID, 0), s.expansion = expansion
    WHERE s.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_SystemDelete(IN ID INT)
BEGIN
    DELETE s FROM Stat_System s WHERE s.ID = ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_SystemLoadAll()
BEGIN
    SELECT s.ID, s.WebName, s.WebUrl, s.WebLogo, s.WebFoot, s.IsReg, s.IsUse, s.Stat, s.WebCopy, s.ShowID,
        s.RegisterNumber, s.expansion
    FROM Stat_System s ORDER BY s.ID;
END$$

CREATE OR REPLACE PROCEDURE Stat_SystemLoadById(IN ID INT)
BEGIN
    SELECT s.ID, s.WebName, s.WebUrl, s.WebLogo, s.WebFoot, s.IsReg, s.IsUse, s.Stat, s.WebCopy, s.ShowID,
        s.RegisterNumber, s.expansion
    FROM Stat_System s WHERE s.ID = ID;
END$$

-- ---------------------------------------------------------------------------------------------
-- 用户 Stat_User*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_UserLoadByUserId(IN uid INT)
BEGIN
    SELECT u.UserId, u.UserName, u.UserPwd, u.UserPower, u.UserEmail, u.UserState, u.UserGroup, u.UserQQ, u.AddTime, u.SystemID
    FROM Stat_Users u WHERE u.UserId = uid;
END$$

-- 用户名、邮箱或QQ含关键字的用户
CREATE OR REPLACE PROCEDURE Stat_UsersLoadByKey(IN `key` TEXT)
BEGIN
    SELECT u.UserId, u.UserName, u.UserPwd, u.UserPower, u.UserEmail, u.UserState, u.UserGroup, u.UserQQ, u.AddTime, u.SystemID
    FROM Stat_Users u
    WHERE u.UserName LIKE CONCAT('%', IFNULL(`key`, ''), '%') OR u.UserEmail LIKE CONCAT('%', IFNULL(`key`, ''), '%')
       OR u.UserQQ LIKE CONCAT('%', IFNULL(`key`, ''), '%')
    ORDER BY u.UserId;
END$$

CREATE OR REPLACE PROCEDURE Stat_UserInsert(IN UserName TEXT, IN UserPwd TEXT, IN UserState TINYINT, IN UserGroup TINYINT,
    IN UserEmail TEXT, IN UserQQ TEXT, IN UserId INT, IN UserPower TEXT)
BEGIN
    -- 用户名已被占用时不插入（唯一键），影响的行数为 0
    INSERT IGNORE INTO Stat_Users (UserName, UserPwd, UserPower, UserEmail, UserState, UserGroup, UserQQ, AddTime)
    VALUES (UserName, IFNULL(UserPwd, ''), IFNULL(UserPower, ''), IFNULL(UserEmail, ''), IFNULL(UserState, 1),
            IFNULL(UserGroup, 0), IFNULL(UserQQ, ''), NOW());
END$$

CREATE OR REPLACE PROCEDURE Stat_UserLoadCount(OUT uCount INT)
BEGIN
    SELECT COUNT(*) INTO uCount FROM Stat_Users u;
END$$

CREATE OR REPLACE PROCEDURE Stat_UserCheckUserName(OUT uCount INT, IN UserName TEXT)
BEGIN
    SELECT COUNT(*) INTO uCount FROM Stat_Users u WHERE u.UserName = UserName;
END$$

-- 修改资料：密码（为空时不改）、邮箱、QQ、状态
CREATE OR REPLACE PROCEDURE Stat_UserUpdate(IN UserName TEXT, IN UserPwd TEXT, IN UserState TINYINT, IN UserGroup TINYINT,
    IN UserEmail TEXT, IN UserQQ TEXT, IN UserId INT, IN UserPower TEXT)
BEGIN
    UPDATE Stat_Users u SET u.UserPwd = IF(IFNULL(UserPwd, '') = '', u.UserPwd, UserPwd), u.UserEmail = IFNULL(UserEmail, ''), u.UserQQ = IFNULL(UserQQ, ''),
        u.UserState = IFNULL(UserState, 1)
    WHERE u.UserId = UserId;
END$$

-- 修改密码：按用户编号，没有编号时按用户名（找回密码只知道用户名）
CREATE OR REPLACE PROCEDURE Stat_UserUpdateUserPwd(IN UserName TEXT, IN UserPwd TEXT, IN UserState TINYINT, IN UserGroup TINYINT,
    IN UserEmail TEXT, IN UserQQ TEXT, IN UserId INT, IN UserPower TEXT)
BEGIN
    UPDATE Stat_Users u SET u.UserPwd = IFNULL(UserPwd, '')
    WHERE IF(IFNULL(UserId, 0) > 0, u.UserId = UserId, u.UserName = UserName);
END$$

CREATE OR REPLACE PROCEDURE Stat_UserDelete(IN UserId INT)
BEGIN
    DELETE u FROM Stat_Users u WHERE u.UserId = UserId;
END$$

CREATE OR REPLACE PROCEDURE Stat_UserLoadByUserName(IN UserName TEXT)
BEGIN
    SELECT u.UserId, u.UserName, u.UserPwd, u.UserPower, u.UserEmail, u.UserState, u.UserGroup, u.UserQQ, u.AddTime, u.SystemID
    FROM Stat_Users u WHERE u.UserName = UserName;
END$$

CREATE OR REPLACE PROCEDURE Stat_UserUpdateUserPower(IN UserName TEXT, IN UserPwd TEXT, IN UserState TINYINT, IN UserGroup TINYINT,
    IN UserEmail TEXT, IN UserQQ TEXT, IN UserId INT, IN UserPower TEXT)
BEGIN
    UPDATE Stat_Users u SET u.UserPower = IFNULL(UserPower, '') WHERE u.UserId = UserId;
END$$

-- ---------------------------------------------------------------------------------------------
-- 网站 Stat_Website*
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE Stat_WebsitesLoadByGatherId(IN GatherServerID INT)
BEGIN
    SELECT w.* FROM Stat_WebSites w WHERE w.GatherServerID = GatherServerID ORDER BY w.WebId;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsitesLoadByWebid(IN webid INT)
BEGIN
    SELECT w.* FROM Stat_WebSites w WHERE w.WebId = webid;
END$$

-- 清空网站的统计数据（各年的日、时、项目、搜索引擎明细表，搜索引擎关键词，历史最高）
CREATE OR REPLACE PROCEDURE Stat_WebsiteClearAll(IN webid INT)
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE tbl VARCHAR(200);
    DECLARE cur CURSOR FOR
        SELECT t.TABLE_NAME FROM information_schema.TABLES t
        WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_NAME REGEXP '^Stat_(View[A-Za-z]+|EngineDetail)_[0-9]{4}$';
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    SET @p_webid = webid;
    OPEN cur;
    read_loop: LOOP
        FETCH cur INTO tbl;
        IF done = 1 THEN
            LEAVE read_loop;
        END IF;
        CALL Stat_SqlExec(CONCAT('DELETE FROM `', tbl, '` WHERE Webid = @p_webid'));
    END LOOP;
    CLOSE cur;
    DELETE e FROM Stat_ViewEngine e WHERE e.Webid = webid;
    DELETE t FROM Stat_ViewTop t WHERE t.webid = webid;
    UPDATE Stat_WebSites w SET w.ViewSum = 0 WHERE w.WebId = webid;
END$$

-- nPower：用户可管理的网站编号，逗号分隔
CREATE OR REPLACE PROCEDURE Stat_websitesLoadByPower(IN nPower TEXT)
BEGIN
    SELECT w.* FROM Stat_WebSites w
    WHERE FIND_IN_SET(w.WebId, REPLACE(IFNULL(nPower, ''), ' ', '')) > 0 ORDER BY w.WebId;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebSitesInsert(IN WebName TEXT, IN WebUrl TEXT, IN WebState TINYINT, IN UserId INT,
    IN IsCodeLock INT, IN ViewStype INT, IN ShowStype TEXT, IN OpenItem TEXT, IN GatherServerID INT, IN webid INT)
BEGIN
    INSERT INTO Stat_WebSites (WebName, WebUrl, WebState, UserId, AddTime, ViewSum, IsCodeLock, ShowStype, GatherServerID, ViewStype, OpenItem)
    VALUES (IFNULL(WebName, ''), IFNULL(WebUrl, ''), IFNULL(WebState, 1), IFNULL(UserId, 0), NOW(), 0, IFNULL(IsCodeLock, 0),
            IFNULL(ShowStype, ''), IFNULL(GatherServerID, 0), IFNULL(ViewStype, 0), OpenItem);
    SET @p_webid = LAST_INSERT_ID();
    -- 普通用户的 UserPower 是他能管理的网站编号（v/Website1 添加后重新读入用户）
    UPDATE Stat_Users u SET u.UserPower = CONCAT(IFNULL(u.UserPower, ''), ',', @p_webid) WHERE u.UserId = UserId AND u.UserGroup = 0;
END$$

-- 修改网站：名称、网址、公开的报表、统计图标样式
CREATE OR REPLACE PROCEDURE Stat_WebsiteUpdate(IN WebName TEXT, IN WebUrl TEXT, IN WebState TINYINT, IN UserId INT,
    IN IsCodeLock INT, IN ViewStype INT, IN ShowStype TEXT, IN OpenItem TEXT, IN GatherServerID INT, IN webid INT)
BEGIN
    UPDATE Stat_WebSites w SET w.WebName = IFNULL(WebName, ''), w.WebUrl = IFNULL(WebUrl, ''), w.OpenItem = OpenItem,
        w.ShowStype = IFNULL(ShowStype, '')
    WHERE w.WebId = webid;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsiteDelete(IN webid INT)
BEGIN
    DELETE w FROM Stat_WebSites w WHERE w.WebId = webid;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsitesLoadByKey(IN `key` TEXT)
BEGIN
    SELECT w.* FROM Stat_WebSites w
    WHERE w.WebName LIKE CONCAT('%', IFNULL(`key`, ''), '%') OR w.WebUrl LIKE CONCAT('%', IFNULL(`key`, ''), '%')
    ORDER BY w.WebId;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsiteLoadAll()
BEGIN
    SELECT w.* FROM Stat_WebSites w ORDER BY w.WebId;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsiteUpdateShowstype(IN WebName TEXT, IN WebUrl TEXT, IN WebState TINYINT, IN UserId INT,
    IN IsCodeLock INT, IN ViewStype INT, IN ShowStype TEXT, IN OpenItem TEXT, IN GatherServerID INT, IN webid INT)
BEGIN
    UPDATE Stat_WebSites w SET w.ShowStype = IFNULL(ShowStype, '') WHERE w.WebId = webid;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsiteCount(OUT wCount INT)
BEGIN
    SELECT COUNT(*) INTO wCount FROM Stat_WebSites w;
END$$

-- 网站昨天的浏览量在 TableName（昨天那年的日表）中的名次；昨天没有数据时为 0
CREATE OR REPLACE PROCEDURE Stat_WebsiteRankByDay(OUT rank INT, IN webid INT, IN TableName TEXT)
BEGIN
    SET @p_webid = webid;
    SET @p_day = DATE(NOW() - INTERVAL 1 DAY);
    SET @p_pv = NULL;
    SET @p_rank = 0;
    CALL Stat_SqlExec(CONCAT('SELECT MAX(pvCount) INTO @p_pv FROM ', Stat_SqlTable(TableName),
                             ' WHERE Webid = @p_webid AND vDate = @p_day'));
    IF @p_pv IS NOT NULL THEN
        CALL Stat_SqlExec(CONCAT('SELECT COUNT(*) + 1 INTO @p_rank FROM ', Stat_SqlTable(TableName),
                                 ' WHERE vDate = @p_day AND pvCount > @p_pv'));
    END IF;
    SET rank = @p_rank;
END$$

-- 网站历年的总浏览量
CREATE OR REPLACE PROCEDURE Stat_WebsiteViewCount(OUT sum INT, IN webid INT)
BEGIN
    SET @p_webid = webid;
    SET @p_sum = 0;
    CALL Stat_SqlExec(CONCAT('SELECT IFNULL(SUM(pvCount), 0) INTO @p_sum FROM (',
        Stat_SqlYearUnion('Stat_ViewDay_', 'pvCount', 'Webid = @p_webid', 2000, YEAR(NOW())), ') t'));
    SET sum = @p_sum;
END$$

-- ---------------------------------------------------------------------------------------------
-- 网站栏目、内容规则 Stat_WebsiteStructure*
-- ---------------------------------------------------------------------------------------------

-- DataTable_Action_：Insert / Update / Delete；返回受影响的行数
CREATE OR REPLACE PROCEDURE Stat_WebsiteStructure_InsertUpdateDelete(IN DataTable_Action_ VARCHAR(20), IN id INT, IN Webid INT,
    IN Name TEXT, IN Rule TEXT, IN Type INT, IN Sort INT, IN IsUse INT, IN AddUserId INT)
BEGIN
    DECLARE n INT DEFAULT 0;
    IF DataTable_Action_ = 'Insert' THEN
        INSERT INTO Stat_WebsiteStructure (Webid, Name, Rule, Type, Sort, IsUse, AddUserId, AddTime)
        VALUES (IFNULL(Webid, 0), IFNULL(Name, ''), Rule, IFNULL(Type, 0), IFNULL(Sort, 0), IFNULL(IsUse, 1), IFNULL(AddUserId, 0), NOW());
        SET n = ROW_COUNT();
    ELSEIF DataTable_Action_ = 'Update' THEN
        UPDATE Stat_WebsiteStructure s SET s.Name = IFNULL(Name, ''), s.Rule = Rule, s.Type = IFNULL(Type, 0),
            s.Sort = IFNULL(Sort, 0), s.IsUse = IFNULL(IsUse, 1)
        WHERE s.id = id;
        SET n = ROW_COUNT();
    ELSEIF DataTable_Action_ = 'Delete' THEN
        DELETE s FROM Stat_WebsiteStructure s WHERE s.id = id;
        SET n = ROW_COUNT();
    END IF;
    SELECT n AS Result;
END$$

-- 统计用的规则：网站启用的规则
CREATE OR REPLACE PROCEDURE Stat_WebsiteStructureLoadForStatistics(IN Webid INT)
BEGIN
    SELECT s.id, s.Rule, s.Type FROM Stat_WebsiteStructure s WHERE s.Webid = Webid AND s.IsUse = 1 ORDER BY s.Sort, s.id;
END$$

CREATE OR REPLACE PROCEDURE Stat_WebsiteStructureLoadByWebid(IN Webid INT)
BEGIN
    SELECT s.* FROM Stat_WebsiteStructure s WHERE s.Webid = Webid ORDER BY s.Sort, s.id;
END$$

-- ---------------------------------------------------------------------------------------------
-- 报表数据
-- ---------------------------------------------------------------------------------------------

-- 历史最高：用今年的日表更新网站的一行；有数据时受影响的行数大于 0
CREATE OR REPLACE PROCEDURE Stat_isViewTop(IN Webid INT)
BEGIN
    DECLARE tbl VARCHAR(100) DEFAULT CONCAT('`Stat_ViewDay_', YEAR(NOW()), '`');
    SET @p_webid = Webid;
    CALL Stat_SqlExec(CONCAT(
        'INSERT INTO Stat_ViewTop (webid, pvCount, ipCount, uvCount, nuvCount, timeCount, otimeCount, ',
        'PVtop, PVtime, IPtop, IPtime, UVtop, UVtime, NuvTop, NuvTime, timeTop, timeTime, otimeTop, otimeTime) ',
        'SELECT d.Webid, SUM(d.pvCount), SUM(d.ipCount), SUM(d.cusCount), SUM(d.newCount), SUM(d.timCount), SUM(d.otimCount), ',
        '(SELECT x.pvCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.pvCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.pvCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.ipCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.ipCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.ipCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.cusCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.cusCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.cusCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.newCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.newCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.newCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.timCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.timCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.timCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.otimCount FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.otimCount DESC, x.vDate LIMIT 1), ',
        '(SELECT x.vDate FROM ', tbl, ' x WHERE x.Webid = @p_webid ORDER BY x.otimCount DESC, x.vDate LIMIT 1) ',
        'FROM ', tbl, ' d WHERE d.Webid = @p_webid GROUP BY d.Webid ',
        'ON DUPLICATE KEY UPDATE pvCount = VALUES(pvCount), ipCount = VALUES(ipCount), uvCount = VALUES(uvCount), ',
        'nuvCount = VALUES(nuvCount), timeCount = VALUES(timeCount), otimeCount = VALUES(otimeCount), ',
        'PVtop = VALUES(PVtop), PVtime = VALUES(PVtime), IPtop = VALUES(IPtop), IPtime = VALUES(IPtime), ',
        'UVtop = VALUES(UVtop), UVtime = VALUES(UVtime), NuvTop = VALUES(NuvTop), NuvTime = VALUES(NuvTime), ',
        'timeTop = VALUES(timeTop), timeTime = VALUES(timeTime), otimeTop = VALUES(otimeTop), otimeTime = VALUES(otimeTime)'));
END$$

CREATE OR REPLACE PROCEDURE Stat_ViewTopLoadByWebid(IN Webid INT)
BEGIN
    SELECT t.* FROM Stat_ViewTop t WHERE t.webid = Webid;
END$$

-- 项目的日数据：TableName 为项目名（ViewAlexa ... ViewUrlPage），表为各年的 Stat_<项目>_<年>；
-- 时间段含 t1 那天，不含 t2
CREATE OR REPLACE PROCEDURE Stat_ViewItemDataLoadAllByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    SET @p_webid = Webid;
    SET @p_t1 = DATE(t1);
    SET @p_t2 = t2;
    CALL Stat_SqlExec(Stat_SqlYearUnion(CONCAT('Stat_', TableName, '_'), Cells,
        'Webid = @p_webid AND vDate >= @p_t1 AND vDate < @p_t2', YEAR(t1), YEAR(t2 - INTERVAL 1 SECOND)));
END$$

-- 网站的日数据（各年的 Stat_ViewDay_<年>），时间段含 t1 那天，不含 t2
CREATE OR REPLACE PROCEDURE Stat_ViewDayLoadByWebid(IN Webid INT, IN t1 DATETIME, IN t2 DATETIME, IN TableName TEXT, IN Cells TEXT)
BEGIN
    SET @p_webid = Webid;
    SET @p_t1 = DATE(t1);
    SET @p_t2 = t2;
    IF IFNULL(TableName, '') <> '' THEN
        CALL Stat_SqlExec(Stat_SqlSelect(Cells, Stat_SqlTable(TableName),
            'Webid = @p_webid AND vDate >= @p_t1 AND vDate < @p_t2', 'ORDER BY vDate'));
    ELSE
        CALL Stat_SqlExec(Stat_SqlYearUnion('Stat_ViewDay_', Cells,
            'Webid = @p_webid AND vDate >= @p_t1 AND vDate < @p_t2', YEAR(t1), YEAR(t2 - INTERVAL 1 SECOND)));
    END IF;
END$$

-- 风云榜：t1 那天各网站的日数据，按浏览量从高到低，带网站名称和网址
CREATE OR REPLACE PROCEDURE Stat_ViewDay_Rank(IN Webid INT, IN t1 DATETIME, IN t2 DATETIME, IN TableName TEXT, IN Cells TEXT)
BEGIN
    SET @p_t1 = DATE(t1);
    CALL Stat_SqlExec(CONCAT('SELECT d.*, w.WebName, w.WebUrl FROM ',
        IFNULL(Stat_SqlTable(NULLIF(TableName, '')), CONCAT('`Stat_ViewDay_', YEAR(t1), '`')),
        ' d INNER JOIN Stat_WebSites w ON w.WebId = d.Webid WHERE d.vDate = @p_t1 ORDER BY d.pvCount DESC, d.ipCount DESC'));
END$$

-- 搜索引擎关键词：TableName 为空时读 Stat_ViewEngine；EgID 大于 0 时只读该引擎，eKey 不空时关键词含 eKey
CREATE OR REPLACE PROCEDURE Stat_ViewEngineLoadAllByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN EgID INT, IN eKey TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    SET @p_webid = Webid;
    SET @p_egid = IFNULL(EgID, 0);
    SET @p_ekey = IFNULL(eKey, '');
    SET @p_t1 = IFNULL(DATE(t1), '1900-01-01');
    SET @p_t2 = IFNULL(t2, '9999-12-31');
    CALL Stat_SqlExec(Stat_SqlSelect(Cells, IFNULL(Stat_SqlTable(NULLIF(TableName, '')), 'Stat_ViewEngine'),
        CONCAT('Webid = @p_webid AND vDate >= @p_t1 AND vDate < @p_t2 AND (@p_egid <= 0 OR Soid = @p_egid) ',
               'AND (@p_ekey = '''' OR soKeyWord LIKE CONCAT(''%'', @p_ekey, ''%''))'), NULL));
END$$

-- 网站的时数据（TableName 为 Stat_ViewHour_<年>），时间段含 t1 那天，不含 t2
CREATE OR REPLACE PROCEDURE Stat_ViewHourLoadByWebid(IN Webid INT, IN t1 DATETIME, IN t2 DATETIME, IN TableName TEXT, IN Cells TEXT)
BEGIN
    SET @p_webid = Webid;
    SET @p_t1 = DATE(t1);
    SET @p_t2 = t2;
    CALL Stat_SqlExec(Stat_SqlSelect(Cells, IFNULL(Stat_SqlTable(NULLIF(TableName, '')), CONCAT('`Stat_ViewHour_', YEAR(t1), '`')),
        'Webid = @p_webid AND MAKEDATE(vYear, 1) + INTERVAL (vMonth - 1) MONTH + INTERVAL (vDay - 1) DAY >= @p_t1 '
        'AND MAKEDATE(vYear, 1) + INTERVAL (vMonth - 1) MONTH + INTERVAL (vDay - 1) DAY < @p_t2',
        'ORDER BY vYear, vMonth, vDay, vHour'));
END$$

-- 同上，时间段跨年时读各年的时表
CREATE OR REPLACE PROCEDURE Stat_ViewHourLoadUnionTableByWebid(IN Webid INT, IN t1 DATETIME, IN t2 DATETIME, IN Cells TEXT)
BEGIN
    SET @p_webid = Webid;
    SET @p_t1 = DATE(t1);
    SET @p_t2 = t2;
    CALL Stat_SqlExec(Stat_SqlYearUnion('Stat_ViewHour_', Cells,
        'Webid = @p_webid AND MAKEDATE(vYear, 1) + INTERVAL (vMonth - 1) MONTH + INTERVAL (vDay - 1) DAY >= @p_t1 '
        'AND MAKEDATE(vYear, 1) + INTERVAL (vMonth - 1) MONTH + INTERVAL (vDay - 1) DAY < @p_t2',
        YEAR(t1), YEAR(t2 - INTERVAL 1 SECOND)));
END$$

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- 初始数据：系统设置、本机采集服务器、管理员 admin（密码 admin888，按 Stat.Security 的登录比较方式
-- 存为 MD5 的十六进制大写）
-- ---------------------------------------------------------------------------------------------

INSERT INTO Stat_System (WebName, WebUrl, WebLogo, WebFoot, IsReg, IsUse, Stat, WebCopy, ShowID, RegisterNumber, expansion)
SELECT '网站统计系统', 'http://127.0.0.1:8080/', '', '', 1, 1, '', '', 0, '', '0‖0‖3000‖1‖'
WHERE NOT EXISTS (SELECT 1 FROM Stat_System);

INSERT INTO Stat_GatherServer (ServerName, ServerDomain, IsUse, IsOpen, expansion, Addtime)
SELECT '本机采集库', '127.0.0.1:8080', 1, 1, 'StatGather|||0', NOW()
WHERE NOT EXISTS (SELECT 1 FROM Stat_GatherServer);

INSERT INTO Stat_Users (UserName, UserPwd, UserPower, UserEmail, UserState, UserGroup, UserQQ, AddTime, SystemID)
SELECT 'admin', UPPER(MD5('admin888')), '01,02,03,04,05,06,07,11,12,21,22,31,32,33,41,51,52,53,54,55,56,57',
       'admin@127.0.0.1', 1, 1, '', NOW(), 0
WHERE NOT EXISTS (SELECT 1 FROM Stat_Users u WHERE u.UserName = 'admin');
