-- 采集库 StatGather：每天一张浏览记录表 View_年_月_日（月、日不补零）及读取它们的存储过程
-- The gather database `StatGather` for MariaDB (SQL/PSM), served through the SQL Server stand-in
-- (stubs/SqlServer) with sql_mode=MSSQL. Load it with the mariadb client into `StatGather` after
-- Database/Stat.sql: the text functions that turn the given T-SQL pieces into MariaDB's dialect
-- (Stat_SqlSelect, Stat_SqlTable, Stat_SqlPage in the database `Stat`) are shared with it.
-- Loading again keeps the data. At load the day tables from a week ago to 30 days ahead are made;
-- Database/CreateTable.sql holds the same table for the task service's CreateTable.

SET NAMES utf8mb4;
SET sql_mode = 'MSSQL';

DELIMITER $$

-- 执行拼好的语句（在本库中）；语句中的值由会话变量 @p_* 传入
CREATE OR REPLACE PROCEDURE Stat_SqlExec(IN txt TEXT)
BEGIN
    SET @stat_sql = txt;
    PREPARE stat_stmt FROM @stat_sql;
    EXECUTE stat_stmt;
    DEALLOCATE PREPARE stat_stmt;
END$$

-- 一天的浏览记录表，列与 Stat.Gather.BLL.ViewDataTable 写入的一致
CREATE OR REPLACE PROCEDURE Stat_CreateDayTable(IN d DATE)
BEGIN
    CALL Stat_SqlExec(CONCAT('CREATE TABLE IF NOT EXISTS `View_', YEAR(d), '_', MONTH(d), '_', DAYOFMONTH(d), '` (',
        'id BIGINT AUTO_INCREMENT PRIMARY KEY, WebId INT NOT NULL DEFAULT 0, IP VARCHAR(50) NULL, IPno BIGINT NOT NULL DEFAULT 0, ',
        'UrlFrom VARCHAR(1000) NULL, UrlPage VARCHAR(1000) NULL, domain VARCHAR(255) NULL, ',
        'OprId INT NOT NULL DEFAULT 0, BranId INT NOT NULL DEFAULT 0, PxId INT NOT NULL DEFAULT 0, SoId INT NOT NULL DEFAULT 0, ',
        'soKeyWord VARCHAR(255) NULL, Mac VARCHAR(100) NULL, View_Alone INT NOT NULL DEFAULT 0, NetFW INT NOT NULL DEFAULT 0, ',
        'Lang INT NOT NULL DEFAULT 0, ColorDepth INT NOT NULL DEFAULT 0, IsCookies INT NOT NULL DEFAULT 0, IsJava INT NOT NULL DEFAULT 0, ',
        'IsJavaScript INT NOT NULL DEFAULT 0, IsAlexa INT NOT NULL DEFAULT 0, vYear INT NOT NULL DEFAULT 0, ',
        'vMonth TINYINT UNSIGNED NOT NULL DEFAULT 0, vWeek INT NOT NULL DEFAULT 0, vWork TINYINT UNSIGNED NOT NULL DEFAULT 0, ',
        'vDay INT NOT NULL DEFAULT 0, vHour TINYINT UNSIGNED NOT NULL DEFAULT 0, vMinute INT NOT NULL DEFAULT 0, ',
        'ViewTime DATETIME NULL, vLeaveTime DATETIME NULL, CoID INT NULL, CtId INT NULL, Area1 INT NOT NULL DEFAULT 0, ',
        'KEY IX_WebId_ViewTime (WebId, ViewTime)) DEFAULT CHARSET = utf8mb4'));
END$$

-- 从 d1 起 n 天的表
CREATE OR REPLACE PROCEDURE Stat_CreateDayTables(IN d1 DATE, IN n INT)
BEGIN
    DECLARE i INT DEFAULT 0;
    WHILE i < n DO
        CALL Stat_CreateDayTable(d1 + INTERVAL i DAY);
        SET i = i + 1;
    END WHILE;
END$$

DELIMITER ;

CALL Stat_CreateDayTables(CURDATE() - INTERVAL 7 DAY, 38);

DELIMITER $$

-- 分页（两个库都有）：先返回第 PageIndex 页的行，再返回符合条件的总数
CREATE OR REPLACE PROCEDURE Stat_PageIndex(
    IN tblName TEXT, IN strGetFields TEXT, IN fldName TEXT, IN strWhere TEXT,
    IN OrderType VARCHAR(10), IN PageSize INT, IN PageIndex INT)
BEGIN
    CALL Stat_SqlExec(Stat.Stat_SqlPage(tblName, strGetFields, fldName, strWhere, OrderType, PageSize, PageIndex));
    CALL Stat_SqlExec(Stat.Stat_SqlSelect('COUNT(*)', Stat.Stat_SqlTable(tblName), strWhere, NULL));
END$$

-- 读一天的浏览记录：列 Cells（可带 top N），表 TableName（为空时为 t1 那天的表），网站 Webid；
-- IP、Url（来路）不空时只取相同的；t1、t2 都有且 t2 晚于 t1 时只取其间（含 t1，不含 t2）的；
-- cond 为另加的条件，tail 为其余子句
CREATE OR REPLACE PROCEDURE Stat_ViewClickSelect(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME, IN cond TEXT, IN tail TEXT)
BEGIN
    SET @p_webid = Webid;
    SET @p_ip = IFNULL(IP, '');
    SET @p_url = IFNULL(Url, '');
    SET @p_t1 = IF(t2 > t1, t1, NULL);
    SET @p_t2 = t2;
    CALL Stat_SqlExec(Stat.Stat_SqlSelect(Cells,
        IFNULL(Stat.Stat_SqlTable(NULLIF(TableName, '')), CONCAT('`View_', YEAR(t1), '_', MONTH(t1), '_', DAYOFMONTH(t1), '`')),
        CONCAT('WebId = @p_webid AND (@p_ip = '''' OR IP = @p_ip) AND (@p_url = '''' OR UrlFrom = @p_url) ',
               'AND (@p_t1 IS NULL OR (ViewTime >= @p_t1 AND ViewTime < @p_t2))', IFNULL(CONCAT(' AND ', cond), '')),
        tail));
END$$

-- 各项目（浏览器、系统、分辨率、时段、IP ...）的明细
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, NULL);
END$$

-- 栏目的明细
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadColumnByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, NULL);
END$$

-- 内容页的明细
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadContentByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, NULL);
END$$

-- 来路域名的明细：有来路域名的记录
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadDomainByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, 'IFNULL(domain, '''') <> ''''', NULL);
END$$

-- 入口：每次访问（Mac、View_Alone）当天的第一条记录（入口页、来路、搜索引擎由它得出）
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadEnterByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    DECLARE tbl TEXT DEFAULT IFNULL(Stat.Stat_SqlTable(NULLIF(TableName, '')),
        CONCAT('`View_', YEAR(t1), '_', MONTH(t1), '_', DAYOFMONTH(t1), '`'));
    CALL Stat_ViewClickSelect(Webid, Cells, tbl, IP, Url, t1, t2,
        CONCAT('id IN (SELECT MIN(e.id) FROM ', tbl, ' e WHERE e.WebId = @p_webid GROUP BY e.Mac, e.View_Alone)'), NULL);
END$$

-- 受访页面：随机抽取的记录
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadUrlPageByRandom(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, 'ORDER BY RAND()');
END$$

-- 访客浏览的页面，按访客和时间排列
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadPageByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, 'ORDER BY IP, ViewTime');
END$$

-- 搜索引擎的明细：有引擎和关键词的记录；EgID 大于 0 时只取该引擎，eKey 不空时关键词含 eKey
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadEngineByWebid(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN EgID INT, IN eKey TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    SET @p_egid = IFNULL(EgID, 0);
    SET @p_ekey = IFNULL(eKey, '');
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, NULL, NULL, t1, t2,
        'SoId > 0 AND IFNULL(soKeyWord, '''') <> '''' AND (@p_egid <= 0 OR SoId = @p_egid) AND (@p_ekey = '''' OR soKeyWord LIKE CONCAT(''%'', @p_ekey, ''%''))',
        NULL);
END$$

-- 今日的明细（Alexa 工具条）
CREATE OR REPLACE PROCEDURE Stat_ViewClick_TodayExact_Get(IN Webid INT, IN t1 DATETIME, IN t2 DATETIME, IN TableName TEXT, IN Cells TEXT)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, NULL, NULL, t1, t2, NULL, NULL);
END$$

-- 在线访客的记录（某 IP 或全部），按时间倒序
CREATE OR REPLACE PROCEDURE Stat_ViewClick_OnLine_Key_Get(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, 'ORDER BY ViewTime DESC');
END$$

-- 在线访客的来路
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadRefererByOnline(IN Webid INT, IN Cells TEXT, IN TableName TEXT, IN IP TEXT, IN Url TEXT,
    IN t1 DATETIME, IN t2 DATETIME)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, Url, t1, t2, NULL, 'ORDER BY ViewTime DESC');
END$$

-- 在线访客列表
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadOnLineByWebid(IN Webid INT, IN Cells TEXT, IN t1 DATETIME, IN t2 DATETIME,
    IN TableName TEXT, IN IP TEXT)
BEGIN
    CALL Stat_ViewClickSelect(Webid, Cells, TableName, IP, NULL, t1, t2, NULL, 'ORDER BY ViewTime DESC');
END$$

-- Hour 点及以后的记录
CREATE OR REPLACE PROCEDURE Stat_ViewClickLoadByGeqHour(IN webid INT, IN Cells TEXT, IN TableName TEXT, IN Hour INT)
BEGIN
    SET @p_hour = IFNULL(Hour, 0);
    CALL Stat_ViewClickSelect(webid, Cells, TableName, NULL, NULL, NULL, NULL, 'vHour >= @p_hour', NULL);
END$$

-- 网站一天的记录数
CREATE OR REPLACE PROCEDURE Stat_ViewDataLoadCountByWebid(IN webid INT, IN TableName TEXT)
BEGIN
    CALL Stat_ViewClickSelect(webid, 'COUNT(*)', TableName, NULL, NULL, NULL, NULL, NULL, NULL);
END$$

DELIMITER ;
