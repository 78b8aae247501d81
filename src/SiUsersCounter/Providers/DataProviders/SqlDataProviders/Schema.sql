-- The module's tables and the stored procedures SqlDataProvider calls, in MariaDB's dialect.
-- Parameters keep the provider's names; where one shares a column's name, the column is qualified.

CREATE TABLE IF NOT EXISTS SIUsersCounterConfig (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  OnlineUsersPic VARCHAR(50),
  DailyUsersCounter VARCHAR(50),
  fullUsersCounter VARCHAR(50),
  OnlineUsersLabel VARCHAR(200),
  DailyUsersCounterLabel VARCHAR(200),
  fullUsersCounterLable VARCHAR(200)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS SIUsersCounterLogins (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UserId INT,
  ComeInDateTime DATETIME,
  GoOutDateTime DATETIME,
  UserOS VARCHAR(200),
  UserBrowser VARCHAR(200),
  UserResolution VARCHAR(50),
  SessionID VARCHAR(100)
) DEFAULT CHARSET = utf8mb4;

CREATE OR REPLACE PROCEDURE SIInsertUsersCounterConfig(OnlineUsersPic VARCHAR(50), DailyUsersCounter VARCHAR(50),
  fullUsersCounter VARCHAR(50), OnlineUsersLabel VARCHAR(200), DailyUsersCounterLabel VARCHAR(200), fullUsersCounterLable VARCHAR(200))
  INSERT INTO SIUsersCounterConfig (OnlineUsersPic, DailyUsersCounter, fullUsersCounter, OnlineUsersLabel, DailyUsersCounterLabel, fullUsersCounterLable)
  VALUES (OnlineUsersPic, DailyUsersCounter, fullUsersCounter, OnlineUsersLabel, DailyUsersCounterLabel, fullUsersCounterLable);

CREATE OR REPLACE PROCEDURE SIDeleteUsersCounterConfig(Id INT)
  DELETE FROM SIUsersCounterConfig WHERE SIUsersCounterConfig.Id = Id;

CREATE OR REPLACE PROCEDURE SIUpdateUsersCounterConfig(Id INT, OnlineUsersPic VARCHAR(50), DailyUsersCounter VARCHAR(50),
  fullUsersCounter VARCHAR(50), OnlineUsersLabel VARCHAR(200), DailyUsersCounterLabel VARCHAR(200), fullUsersCounterLable VARCHAR(200))
  UPDATE SIUsersCounterConfig c SET c.OnlineUsersPic = OnlineUsersPic, c.DailyUsersCounter = DailyUsersCounter,
    c.fullUsersCounter = fullUsersCounter, c.OnlineUsersLabel = OnlineUsersLabel, c.DailyUsersCounterLabel = DailyUsersCounterLabel,
    c.fullUsersCounterLable = fullUsersCounterLable
  WHERE c.Id = Id;

CREATE OR REPLACE PROCEDURE SISelectByIdUsersCounterConfig(SISelectByIdUsersCounterConfig INT)
  SELECT * FROM SIUsersCounterConfig WHERE Id = SISelectByIdUsersCounterConfig;

CREATE OR REPLACE PROCEDURE SISelectALlIdUsersCounterConfig()
  SELECT * FROM SIUsersCounterConfig ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectByIdtUsersCounterLogins(Id INT)
  SELECT * FROM SIUsersCounterLogins l WHERE l.Id = Id;

CREATE OR REPLACE PROCEDURE SIInsertUsersCounterLogins(UserId INT, ComeInDateTime DATETIME, GoOutDateTime DATETIME,
  UserOS VARCHAR(200), UserBrowser VARCHAR(200), UserResolution VARCHAR(50), SessinID VARCHAR(100))
  INSERT INTO SIUsersCounterLogins (UserId, ComeInDateTime, GoOutDateTime, UserOS, UserBrowser, UserResolution, SessionID)
  VALUES (UserId, ComeInDateTime, GoOutDateTime, UserOS, UserBrowser, UserResolution, SessinID);

CREATE OR REPLACE PROCEDURE SIDeleteByIdtUsersCounterLogins(Id INT)
  DELETE FROM SIUsersCounterLogins WHERE SIUsersCounterLogins.Id = Id;

CREATE OR REPLACE PROCEDURE SIUpdatetUsersCounterLogins(Id INT, UserId INT, ComeInDateTime DATETIME, GoOutDateTime DATETIME,
  UserOS VARCHAR(200), UserBrowser VARCHAR(200), UserResolution VARCHAR(50), sessionID VARCHAR(100))
  UPDATE SIUsersCounterLogins l SET l.UserId = UserId, l.ComeInDateTime = ComeInDateTime, l.GoOutDateTime = GoOutDateTime,
    l.UserOS = UserOS, l.UserBrowser = UserBrowser, l.UserResolution = UserResolution, l.SessionID = sessionID
  WHERE l.Id = Id;

CREATE OR REPLACE PROCEDURE SISelectAllUsersCounterLogins()
  SELECT * FROM SIUsersCounterLogins ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectBySessionIDCounterLogins(sessionID VARCHAR(100))
  SELECT * FROM SIUsersCounterLogins l WHERE l.SessionID = sessionID ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectBetweenDatesUsersCounterLogins(BeginDateTime DATETIME, EndDateTime DATETIME)
  SELECT * FROM SIUsersCounterLogins WHERE ComeInDateTime BETWEEN BeginDateTime AND EndDateTime ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectBetweenDatesCountUsersCounterLogins(BeginDateTime DATETIME, EndDateTime DATETIME)
  SELECT COUNT(*) FROM SIUsersCounterLogins WHERE ComeInDateTime BETWEEN BeginDateTime AND EndDateTime;

CREATE OR REPLACE PROCEDURE SISelectByInDateUsersCounterLogins(InDate DATETIME)
  SELECT * FROM SIUsersCounterLogins WHERE DATE(ComeInDateTime) = DATE(InDate) ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectByInDateCountUsersCounterLogins(InDate DATETIME)
  SELECT COUNT(*) FROM SIUsersCounterLogins WHERE DATE(ComeInDateTime) = DATE(InDate);

CREATE OR REPLACE PROCEDURE SISelectToDatesUsersCounterLogins(EndDate DATETIME)
  SELECT * FROM SIUsersCounterLogins WHERE ComeInDateTime <= EndDate ORDER BY Id;

CREATE OR REPLACE PROCEDURE SISelectToDatesCountUsersCounterLogins(EndDate DATETIME)
  SELECT COUNT(*) FROM SIUsersCounterLogins WHERE ComeInDateTime <= EndDate;
