-- The CRM database (MariaDB): tables, the view V_GetServiceLog, the stored procedures the code
-- calls (parameters named and ordered as the callers send them), the stand-in's user and the seed
-- role and account (admin / admin888). Loading it again starts the database anew.
DROP DATABASE IF EXISTS CRM;
CREATE DATABASE CRM CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'crm'@'localhost' IDENTIFIED BY 'crm';
CREATE USER IF NOT EXISTS 'crm'@'127.0.0.1' IDENTIFIED BY 'crm';
GRANT ALL ON CRM.* TO 'crm'@'localhost';
GRANT ALL ON CRM.* TO 'crm'@'127.0.0.1';
USE CRM;

CREATE TABLE T_UserInfo (
  T_UserID INT AUTO_INCREMENT PRIMARY KEY,
  T_Person VARCHAR(50), T_Sex VARCHAR(10), T_Tel VARCHAR(300), T_Fax VARCHAR(300), T_Mobile VARCHAR(300),
  T_Email VARCHAR(50), T_Province VARCHAR(10), T_City VARCHAR(10), T_CompanyName VARCHAR(100),
  T_Address VARCHAR(200), T_PostCode VARCHAR(10), T_QQ VARCHAR(50), T_WebUrl VARCHAR(50),
  T_UserType TINYINT NOT NULL DEFAULT 0, T_UserLeave TINYINT NOT NULL DEFAULT 0,
  T_UserFrom TINYINT NOT NULL DEFAULT 0, T_UserState TINYINT NOT NULL DEFAULT 0,
  T_DateTime DATETIME, T_Remark VARCHAR(500), T_NowService VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE T_ServicePower (
  T_PowerID INT AUTO_INCREMENT PRIMARY KEY,
  T_PowerName VARCHAR(50), T_PowerMes VARCHAR(100), T_Remark VARCHAR(50)
);

CREATE TABLE T_ServiceUser (
  T_ServiceID INT AUTO_INCREMENT PRIMARY KEY,
  T_ServiceName VARCHAR(50), T_PowerID INT, T_ServicePass VARCHAR(100), T_ServiceMail VARCHAR(50),
  T_ServiceQQ VARCHAR(50), T_ServiceTel VARCHAR(50), T_ServiceAdress VARCHAR(100),
  T_ServicebirthDay VARCHAR(20), T_ServiceState TINYINT NOT NULL DEFAULT 0, T_DateTime DATETIME,
  T_Remark VARCHAR(50)
);

CREATE TABLE T_ServiceWorkLog (
  T_SLogID INT AUTO_INCREMENT PRIMARY KEY,
  T_UserID INT, T_ServiceID INT, T_SLogState TINYINT NOT NULL DEFAULT 0,
  T_BusinessLogNote TEXT, T_DateTime DATETIME
);

CREATE TABLE T_SysLogInfo (
  T_LogID INT AUTO_INCREMENT PRIMARY KEY,
  T_LogIP VARCHAR(50), T_LogNote VARCHAR(500), T_Remark VARCHAR(100), T_DateTime DATETIME
);

CREATE VIEW V_GetServiceLog AS
SELECT w.T_SLogID, w.T_ServiceID, w.T_UserID, w.T_SLogState, w.T_BusinessLogNote, w.T_DateTime,
       u.T_Person, u.T_CompanyName, u.T_UserState, s.T_ServiceName
FROM T_ServiceWorkLog w
JOIN T_UserInfo u ON u.T_UserID = w.T_UserID
JOIN T_ServiceUser s ON s.T_ServiceID = w.T_ServiceID;

INSERT INTO T_ServicePower (T_PowerName, T_PowerMes, T_Remark)
VALUES ('超级管理员', '1_1,1_2,1_3,2_1,2_2,2_3,3_1,3_2,3_3', '全部权限');
INSERT INTO T_ServiceUser (T_ServiceName, T_PowerID, T_ServicePass, T_ServiceState, T_DateTime, T_Remark)
VALUES ('admin', 1, MD5('admin888'), 0, NOW(), '系统管理员');

-- Inside a procedure an unqualified name is the parameter; table columns are qualified.
DELIMITER //

CREATE PROCEDURE DataPageList(IN TableName VARCHAR(200), IN FieldList VARCHAR(2000), IN PrimaryKey VARCHAR(100),
  IN `Where` VARCHAR(1000), IN `Order` VARCHAR(100), IN SortType INT, IN RecorderCount INT,
  IN PageSize INT, IN PageIndex INT, OUT TotalCount INT)
BEGIN
  DECLARE strWhere VARCHAR(1010) DEFAULT IF(TRIM(IFNULL(`Where`, '')) = '', '', CONCAT(' WHERE ', `Where`));
  SET @strSql = CONCAT('SELECT COUNT(*) INTO @intTotal FROM ', TableName, strWhere);
  PREPARE stmt FROM @strSql; EXECUTE stmt;
  SET TotalCount = @intTotal;
  SET @strSql = CONCAT('SELECT ', FieldList, ' FROM ', TableName, strWhere, ' ORDER BY ', `Order`,
    ' LIMIT ', PageSize, ' OFFSET ', (GREATEST(PageIndex, 1) - 1) * PageSize);
  PREPARE stmt FROM @strSql; EXECUTE stmt;
END //

CREATE PROCEDURE EditNewUserInfo(IN T_Person VARCHAR(50), IN T_Sex VARCHAR(50), IN T_Tel VARCHAR(300),
  IN T_Fax VARCHAR(300), IN T_Mobile VARCHAR(300), IN T_Email VARCHAR(50), IN T_Province VARCHAR(10),
  IN T_City VARCHAR(10), IN T_CompanyName VARCHAR(100), IN T_Address VARCHAR(200), IN T_PostCode VARCHAR(50),
  IN T_QQ VARCHAR(50), IN T_WebUrl VARCHAR(50), IN T_UserType TINYINT, IN T_UserLeave TINYINT,
  IN T_UserFrom TINYINT, IN T_UserState TINYINT, IN T_DateTime DATETIME, IN T_Remark VARCHAR(500),
  IN T_UserID INT, IN T_NowService VARCHAR(50), OUT T_User VARCHAR(10))
BEGIN
  IF T_UserID = 0 THEN
    INSERT INTO T_UserInfo (T_Person, T_Sex, T_Tel, T_Fax, T_Mobile, T_Email, T_Province, T_City, T_CompanyName,
      T_Address, T_PostCode, T_QQ, T_WebUrl, T_UserType, T_UserLeave, T_UserFrom, T_UserState, T_DateTime,
      T_Remark, T_NowService)
    VALUES (T_Person, T_Sex, T_Tel, T_Fax, T_Mobile, T_Email, T_Province, T_City, T_CompanyName,
      T_Address, T_PostCode, T_QQ, T_WebUrl, T_UserType, T_UserLeave, T_UserFrom, T_UserState, T_DateTime,
      T_Remark, IFNULL(T_NowService, ''));
    SELECT LAST_INSERT_ID() INTO T_User;
  ELSE
    SET T_User = T_UserID;
    UPDATE T_UserInfo u SET u.T_Person = T_Person, u.T_Sex = T_Sex, u.T_Tel = T_Tel, u.T_Fax = T_Fax,
      u.T_Mobile = T_Mobile, u.T_Email = T_Email, u.T_Province = T_Province, u.T_City = T_City,
      u.T_CompanyName = T_CompanyName, u.T_Address = T_Address, u.T_PostCode = T_PostCode, u.T_QQ = T_QQ,
      u.T_WebUrl = T_WebUrl, u.T_UserType = T_UserType, u.T_UserLeave = T_UserLeave, u.T_UserFrom = T_UserFrom,
      u.T_UserState = T_UserState, u.T_Remark = T_Remark, u.T_NowService = IFNULL(T_NowService, '')
    WHERE u.T_UserID = T_UserID;
  END IF;
END //

CREATE PROCEDURE CheckUserLogin(IN T_ServiceName VARCHAR(50), IN T_ServicePass VARCHAR(100))
BEGIN
  SELECT s.T_ServiceID, p.T_PowerMes, p.T_PowerName
  FROM T_ServiceUser s JOIN T_ServicePower p ON p.T_PowerID = s.T_PowerID
  WHERE s.T_ServiceName = T_ServiceName AND s.T_ServicePass = T_ServicePass AND s.T_ServiceState = 0;
END //

CREATE PROCEDURE GetServiceUserInfo(IN T_ServiceID VARCHAR(10))
BEGIN
  SELECT s.*, p.T_PowerName FROM T_ServiceUser s LEFT JOIN T_ServicePower p ON p.T_PowerID = s.T_PowerID
  WHERE IFNULL(T_ServiceID, '') = '' OR s.T_ServiceID = T_ServiceID ORDER BY s.T_ServiceID;
END //

CREATE PROCEDURE EditServiceUserInfo(IN T_ServiceName VARCHAR(50), IN T_PowerID INT, IN T_ServicePass VARCHAR(100),
  IN T_ServiceMail VARCHAR(50), IN T_ServiceQQ VARCHAR(50), IN T_ServiceTel VARCHAR(50),
  IN T_ServiceAdress VARCHAR(100), IN T_ServicebirthDay VARCHAR(20), IN T_ServiceState TINYINT,
  IN T_Remark VARCHAR(50), IN T_ServiceID VARCHAR(10))
BEGIN
  IF IFNULL(T_ServiceID, '') = '' THEN
    INSERT INTO T_ServiceUser (T_ServiceName, T_PowerID, T_ServicePass, T_ServiceMail, T_ServiceQQ, T_ServiceTel,
      T_ServiceAdress, T_ServicebirthDay, T_ServiceState, T_DateTime, T_Remark)
    VALUES (T_ServiceName, T_PowerID, T_ServicePass, T_ServiceMail, T_ServiceQQ, T_ServiceTel,
      T_ServiceAdress, T_ServicebirthDay, T_ServiceState, NOW(), T_Remark);
  ELSE
    UPDATE T_ServiceUser s SET s.T_ServiceName = T_ServiceName, s.T_PowerID = T_PowerID,
      s.T_ServiceMail = T_ServiceMail, s.T_ServiceQQ = T_ServiceQQ, s.T_ServiceTel = T_ServiceTel,
      s.T_ServiceAdress = T_ServiceAdress, s.T_ServicebirthDay = T_ServicebirthDay,
      s.T_ServiceState = T_ServiceState, s.T_Remark = T_Remark
    WHERE s.T_ServiceID = T_ServiceID;
  END IF;
END //

CREATE PROCEDURE DelServiceUserInfo(IN T_ServiceID VARCHAR(10))
BEGIN
  DELETE FROM T_ServiceUser WHERE T_ServiceUser.T_ServiceID = T_ServiceID;
END //

CREATE PROCEDURE CheckServiceName(IN T_ServiceName VARCHAR(50))
BEGIN
  SELECT COUNT(*) FROM T_ServiceUser s WHERE s.T_ServiceName = T_ServiceName;
END //

CREATE PROCEDURE ResetUserPass(IN T_ServiceID VARCHAR(10), IN T_NewPass VARCHAR(100))
BEGIN
  UPDATE T_ServiceUser s SET s.T_ServicePass = T_NewPass WHERE s.T_ServiceID = T_ServiceID;
END //

CREATE PROCEDURE UpdateUserPass(IN T_ServiceID VARCHAR(10), IN T_ServicePass VARCHAR(100), IN T_NewPass VARCHAR(100))
BEGIN
  UPDATE T_ServiceUser s SET s.T_ServicePass = T_NewPass
  WHERE s.T_ServiceID = T_ServiceID AND s.T_ServicePass = T_ServicePass;
END //

CREATE PROCEDURE GetPowerUserInfoByID(IN T_PowerID VARCHAR(10))
BEGIN
  SELECT * FROM T_ServicePower p WHERE IFNULL(T_PowerID, '') = '' OR p.T_PowerID = T_PowerID ORDER BY p.T_PowerID;
END //

CREATE PROCEDURE EditUserPowerMes(IN T_PowerID VARCHAR(10), IN T_PowerName VARCHAR(50), IN T_PowerMes VARCHAR(100),
  IN T_Remark VARCHAR(50))
BEGIN
  IF IFNULL(T_PowerID, '') = '' THEN
    INSERT INTO T_ServicePower (T_PowerName, T_PowerMes, T_Remark) VALUES (T_PowerName, T_PowerMes, T_Remark);
  ELSE
    UPDATE T_ServicePower p SET p.T_PowerName = T_PowerName, p.T_PowerMes = T_PowerMes, p.T_Remark = T_Remark
    WHERE p.T_PowerID = T_PowerID;
  END IF;
END //

CREATE PROCEDURE DelPowerUserInfoByID(IN T_PowerID VARCHAR(10))
BEGIN
  DELETE FROM T_ServicePower WHERE T_ServicePower.T_PowerID = T_PowerID;
END //

CREATE PROCEDURE GetServiceUserInfoByID(IN T_UserID VARCHAR(10))
BEGIN
  SELECT * FROM T_UserInfo u WHERE u.T_UserID = T_UserID;
END //

CREATE PROCEDURE DelUserInfo(IN T_UserID VARCHAR(1000))
BEGIN
  DELETE FROM T_UserInfo WHERE FIND_IN_SET(T_UserInfo.T_UserID, REPLACE(T_UserID, ' ', ''));
END //

CREATE PROCEDURE UpdateUserStateInfo(IN T_UserID VARCHAR(1000), IN T_UpdateMes VARCHAR(100))
BEGIN
  IF TRIM(IFNULL(T_UpdateMes, '')) <> '' THEN
    SET @strSql = CONCAT('UPDATE T_UserInfo ', T_UpdateMes, ' WHERE FIND_IN_SET(T_UserID, ?)');
    SET @strIDs = REPLACE(T_UserID, ' ', '');
    PREPARE stmt FROM @strSql; EXECUTE stmt USING @strIDs;
  END IF;
END //

CREATE PROCEDURE UpdateUserFree(IN T_UserID VARCHAR(10))
BEGIN
  UPDATE T_UserInfo u SET u.T_UserState = 0, u.T_NowService = '' WHERE u.T_UserID = T_UserID;
END //

CREATE PROCEDURE InsertWorkLog(IN T_UserID VARCHAR(10), IN T_ServiceID VARCHAR(10))
BEGIN
  INSERT INTO T_ServiceWorkLog (T_UserID, T_ServiceID, T_SLogState, T_BusinessLogNote, T_DateTime)
  VALUES (T_UserID, T_ServiceID, 0, '', NOW());
END //

CREATE PROCEDURE GetServiceWorkInfoByID(IN T_UserID VARCHAR(10), IN T_ServiceID VARCHAR(10))
BEGIN
  SELECT * FROM T_ServiceWorkLog w WHERE w.T_UserID = T_UserID AND w.T_ServiceID = T_ServiceID
  ORDER BY w.T_SLogID DESC LIMIT 1;
END //

CREATE PROCEDURE UpdateServiceWorkLog(IN T_SLogID VARCHAR(10), IN T_SLogState VARCHAR(10), IN T_BusinessLogNote TEXT)
BEGIN
  IF T_SLogState = '2' THEN
    UPDATE T_UserInfo u JOIN T_ServiceWorkLog w ON w.T_UserID = u.T_UserID SET u.T_UserState = 2
    WHERE w.T_SLogID = T_SLogID;
  END IF;
  UPDATE T_ServiceWorkLog w SET w.T_BusinessLogNote = CONCAT(IFNULL(w.T_BusinessLogNote, ''), T_BusinessLogNote),
    w.T_SLogState = T_SLogState, w.T_DateTime = NOW()
  WHERE w.T_SLogID = T_SLogID;
END //

CREATE PROCEDURE EditLogInfo(IN T_LogIP VARCHAR(50), IN T_LogNote VARCHAR(500), IN T_Remark VARCHAR(100))
BEGIN
  INSERT INTO T_SysLogInfo (T_LogIP, T_LogNote, T_Remark, T_DateTime) VALUES (T_LogIP, T_LogNote, T_Remark, NOW());
END //

DELIMITER ;
