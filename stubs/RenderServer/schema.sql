-- Tables of the render-service stand-in. RENDER_TASK and RENDER_COSTRECORD carry the columns the client's SQL names.
CREATE TABLE IF NOT EXISTS RENDER_USER (
  User_Id INT AUTO_INCREMENT PRIMARY KEY,
  User_Name VARCHAR(64) NOT NULL UNIQUE,
  User_Passwd CHAR(64) NOT NULL,
  User_Phone VARCHAR(20) NOT NULL,
  User_QQ VARCHAR(20),
  User_Email VARCHAR(64),
  User_KindId INT NOT NULL DEFAULT 1,
  User_Balance DECIMAL(12,2) NOT NULL DEFAULT 0,
  User_DonateCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  User_Guid VARCHAR(40)
);
CREATE TABLE IF NOT EXISTS RENDER_SMSCODE (
  Sms_Phone VARCHAR(20) NOT NULL,
  Sms_Type INT NOT NULL,
  Sms_Code VARCHAR(10) NOT NULL,
  Sms_Time DATETIME NOT NULL,
  PRIMARY KEY (Sms_Phone, Sms_Type)
);
CREATE TABLE IF NOT EXISTS RENDER_SYSCONFIG (
  Config_Key VARCHAR(64) PRIMARY KEY,
  Config_Value VARCHAR(255) NOT NULL
);
INSERT IGNORE INTO RENDER_SYSCONFIG VALUES ('RENDER_XML_FILE', 'render.xml'), ('PAGE_SIZE', '20');
-- Task_StatId: -2 upload paused, -1 packing, 0 uploading, 1 uploaded, 2 queued, 4 analysing, 6 stopped, 8 rendering, 16 finished, 32 cleared.
CREATE TABLE IF NOT EXISTS RENDER_TASK (
  Task_Id INT AUTO_INCREMENT PRIMARY KEY,
  Task_UserId INT NOT NULL,
  Task_StatId INT NOT NULL DEFAULT -1,
  Task_StatName VARCHAR(8) AS (CASE Task_StatId WHEN -2 THEN '暂停' WHEN -1 THEN '压缩中' WHEN 0 THEN '上传中' WHEN 1 THEN '已上传'
    WHEN 2 THEN '排队中' WHEN 4 THEN '分析中' WHEN 6 THEN '已停止' WHEN 8 THEN '渲染中' WHEN 16 THEN '已完成' WHEN 32 THEN '已清除' END) VIRTUAL,
  Task_KindId INT NOT NULL DEFAULT 1,
  Task_FileId INT,
  Task_Name VARCHAR(64),
  Task_JobName VARCHAR(128) NOT NULL,
  Task_AliFlag INT NOT NULL DEFAULT 0,
  Task_ServerIp VARCHAR(64) NOT NULL,
  Task_MainIp VARCHAR(64),
  Task_ClientPath VARCHAR(512),
  Task_CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Task_StatTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Task_RenderResult VARCHAR(32),
  Task_Cost DECIMAL(12,2) NOT NULL DEFAULT 0,
  Task_FuncCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  Task_ExpTime DATETIME,
  Task_ThreadNum INT NOT NULL DEFAULT 3,
  Task_NotifiedStatId INT NOT NULL DEFAULT 0
);
-- UserFile_StatId: -1 packing, 0 uploading, 1 uploaded; UserFile_ServerPath: per-block positions "a-b-c".
CREATE TABLE IF NOT EXISTS RENDER_USERFILE (
  UserFile_Id INT AUTO_INCREMENT PRIMARY KEY,
  UserFile_UserId INT NOT NULL,
  UserFile_ClientPath VARCHAR(512) NOT NULL,
  UserFile_ServerPath VARCHAR(255),
  UserFile_ServerIp VARCHAR(64) NOT NULL,
  UserFile_StatId INT NOT NULL DEFAULT -1,
  UserFile_ChunkCount INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS RENDER_COSTRECORD (
  Costrecord_Id INT AUTO_INCREMENT PRIMARY KEY,
  Costrecord_UserId INT NOT NULL,
  Costrecord_UserName VARCHAR(64) NOT NULL,
  Costrecord_StatId INT NOT NULL,
  Costrecord_PayKind INT NOT NULL,
  Costrecord_KindName VARCHAR(32) NOT NULL,
  Costrecord_Cost DECIMAL(12,2) NOT NULL,
  Costrecord_DonateCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  Costrecord_Balance DECIMAL(12,2) NOT NULL DEFAULT 0,
  Costrecord_RenderCost DECIMAL(12,2) NOT NULL DEFAULT 0,
  Costrecord_NotifyTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
