-- Stand-in for the two older SQL Server databases that Data_Together.aspx imports from:
-- Service (members, table [user]) and ZYQY (companies, table [scqy]), with the procedures the
-- import calls. Tables start empty. sql_mode=MSSQL lets the bracketed names the import sends work.
-- The crm user (db/CRM.sql) reads both.
SET SESSION sql_mode = 'MSSQL';
DROP DATABASE IF EXISTS Service;
DROP DATABASE IF EXISTS ZYQY;
CREATE DATABASE Service CHARACTER SET utf8mb4;
CREATE DATABASE ZYQY CHARACTER SET utf8mb4;
GRANT ALL ON Service.* TO 'crm'@'localhost';
GRANT ALL ON Service.* TO 'crm'@'127.0.0.1';
GRANT ALL ON ZYQY.* TO 'crm'@'localhost';
GRANT ALL ON ZYQY.* TO 'crm'@'127.0.0.1';

CREATE TABLE Service.[user] (
  id INT AUTO_INCREMENT PRIMARY KEY, person VARCHAR(50), sex VARCHAR(10), name VARCHAR(100), tel VARCHAR(100),
  fax VARCHAR(100), shouji VARCHAR(100), email VARCHAR(50), address VARCHAR(200), yiubian VARCHAR(10),
  qq VARCHAR(50), qyurl VARCHAR(50), ntime DATETIME, shengfen VARCHAR(10), gjhy VARCHAR(10), kefu VARCHAR(50)
);
CREATE TABLE ZYQY.scqy (
  id INT AUTO_INCREMENT PRIMARY KEY, fddbr VARCHAR(50), qyfzr VARCHAR(50), zcdz VARCHAR(100), qymc VARCHAR(100),
  tel VARCHAR(100), fax VARCHAR(100), email VARCHAR(50), scdz VARCHAR(100), yiubian VARCHAR(10), url VARCHAR(50),
  fzrq DATETIME, sf VARCHAR(10)
);

DELIMITER //
CREATE PROCEDURE Service.PRO_GetUserCount()
BEGIN
  SELECT COUNT(*) FROM [user];
END //

CREATE PROCEDURE ZYQY.PRO_GetCpanyCount()
BEGIN
  SELECT COUNT(*) FROM scqy;
END //

-- One page (@PageIndex from 1) of @FieldList from @TableName; the same procedure in both databases.
CREATE PROCEDURE Service.DataToghter(IN TableName VARCHAR(200), IN FieldList VARCHAR(2000), IN [Where] VARCHAR(1000),
  IN [Order] VARCHAR(100), IN PageSize INT, IN PageIndex INT, OUT MaxPage SMALLINT, OUT TotalCount INT,
  OUT Descript VARCHAR(100))
BEGIN
  DECLARE strWhere VARCHAR(1010) DEFAULT IF(TRIM(IFNULL([Where], '')) = '', '', CONCAT(' WHERE ', [Where]));
  SET @strSql = CONCAT('SELECT COUNT(*) INTO @intTotal FROM ', TableName, strWhere);
  PREPARE stmt FROM @strSql; EXECUTE stmt;
  SET TotalCount = @intTotal, MaxPage = CEIL(@intTotal / PageSize),
      Descript = CONCAT('第', PageIndex, '页，共', CEIL(@intTotal / PageSize), '页');
  SET @strSql = CONCAT('SELECT ', FieldList, ' FROM ', TableName, strWhere, ' ORDER BY ', [Order],
    ' LIMIT ', PageSize, ' OFFSET ', (GREATEST(PageIndex, 1) - 1) * PageSize);
  PREPARE stmt FROM @strSql; EXECUTE stmt;
END //
DELIMITER ;

-- ZYQY's copy is Service's, made from its definition.
SET @strSql = (SELECT CONCAT('CREATE PROCEDURE ZYQY.DataToghter(', param_list, ') ', body)
               FROM mysql.proc WHERE db = 'Service' AND name = 'DataToghter');
PREPARE stmt FROM @strSql;
EXECUTE stmt;
