-- ElreTra's schema for MariaDB, standing in for SQL Server: the tables of the business objects,
-- their audit tables zz<Table>, and the procedures that the business objects call.
-- stubs/setup.sh loads it afresh into the database ElreTra.

DROP TABLE IF EXISTS Employee;
CREATE TABLE Employee (
	EmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CompanyId INT,
	BranchId INT,
	EmployeeCode VARCHAR(255),
	FirstName VARCHAR(255),
	LastName VARCHAR(255),
	EmailAddress VARCHAR(255),
	UserName VARCHAR(255),
	Password VARCHAR(255),
	AllowLogin VARCHAR(255),
	Administrator VARCHAR(255),
	JobTitle VARCHAR(255),
	Department VARCHAR(255),
	SubContractor VARCHAR(255),
	Phone VARCHAR(255),
	ViewOnly VARCHAR(255),
	DefaultFileTypeId INT,
	HourlyCost DECIMAL(19,4),
	AuthUsername VARCHAR(255),
	AuthPassword VARCHAR(255),
	DeletedFlag VARCHAR(255),
	FldWorkOrderPrefix VARCHAR(255),
	MobileUser VARCHAR(255),
	EmployeeRoleId INT,
	ReportsToId INT,
	EmployeeStatus VARCHAR(255),
	CallCentreId INT,
	DispatchCentreId INT,
	SchedTimeStart VARCHAR(255),
	SchedTimeEnd VARCHAR(255)
);

DROP TABLE IF EXISTS zzEmployee;
CREATE TABLE zzEmployee (
	EmployeeId INT,
	CompanyId INT,
	BranchId INT,
	EmployeeCode VARCHAR(255),
	FirstName VARCHAR(255),
	LastName VARCHAR(255),
	EmailAddress VARCHAR(255),
	UserName VARCHAR(255),
	Password VARCHAR(255),
	AllowLogin VARCHAR(255),
	Administrator VARCHAR(255),
	JobTitle VARCHAR(255),
	Department VARCHAR(255),
	SubContractor VARCHAR(255),
	Phone VARCHAR(255),
	ViewOnly VARCHAR(255),
	DefaultFileTypeId INT,
	HourlyCost DECIMAL(19,4),
	AuthUsername VARCHAR(255),
	AuthPassword VARCHAR(255),
	DeletedFlag VARCHAR(255),
	FldWorkOrderPrefix VARCHAR(255),
	MobileUser VARCHAR(255),
	EmployeeRoleId INT,
	ReportsToId INT,
	EmployeeStatus VARCHAR(255),
	CallCentreId INT,
	DispatchCentreId INT,
	SchedTimeStart VARCHAR(255),
	SchedTimeEnd VARCHAR(255),
	zzAction CHAR(1),
	zzTs DATETIME(3),
	zzUID INT
);

DROP PROCEDURE IF EXISTS zsp_EmployeeCommit;
DELIMITER //
-- With no criteria: an empty id inserts a row under a new id, any other id updates that row; the
-- one result is the id. With a criteria (a mass edit): every matching row gets the non-NULL values.
CREATE PROCEDURE zsp_EmployeeCommit(
	IN pId INT,
	IN pCompanyId INT,
	IN pBranchId INT,
	IN pEmployeeCode VARCHAR(255),
	IN pFirstName VARCHAR(255),
	IN pLastName VARCHAR(255),
	IN pEmailAddress VARCHAR(255),
	IN pUserName VARCHAR(255),
	IN pPassword VARCHAR(255),
	IN pAllowLogin VARCHAR(255),
	IN pAdministrator VARCHAR(255),
	IN pJobTitle VARCHAR(255),
	IN pDepartment VARCHAR(255),
	IN pSubContractor VARCHAR(255),
	IN pPhone VARCHAR(255),
	IN pViewOnly VARCHAR(255),
	IN pDefaultFileTypeId INT,
	IN pHourlyCost DECIMAL(19,4),
	IN pAuthUsername VARCHAR(255),
	IN pAuthPassword VARCHAR(255),
	IN pDeletedFlag VARCHAR(255),
	IN pFldWorkOrderPrefix VARCHAR(255),
	IN pMobileUser VARCHAR(255),
	IN pEmployeeRoleId INT,
	IN pReportsToId INT,
	IN pEmployeeStatus VARCHAR(255),
	IN pCallCentreId INT,
	IN pDispatchCentreId INT,
	IN pSchedTimeStart VARCHAR(255),
	IN pSchedTimeEnd VARCHAR(255),
	IN pAuditLevel INT,
	IN pCriteria LONGTEXT,
	IN pUID INT)
BEGIN
	DECLARE vId INT DEFAULT pId;
	DECLARE vAction CHAR(1) DEFAULT 'U';
	IF IFNULL(pCriteria, '') = '' THEN
		IF vId IS NULL OR vId = 0 THEN
			INSERT INTO Employee (CompanyId, BranchId, EmployeeCode, FirstName, LastName, EmailAddress, UserName, Password, AllowLogin, Administrator, JobTitle, Department, SubContractor, Phone, ViewOnly, DefaultFileTypeId, HourlyCost, AuthUsername, AuthPassword, DeletedFlag, FldWorkOrderPrefix, MobileUser, EmployeeRoleId, ReportsToId, EmployeeStatus, CallCentreId, DispatchCentreId, SchedTimeStart, SchedTimeEnd)
				VALUES (pCompanyId, pBranchId, pEmployeeCode, pFirstName, pLastName, pEmailAddress, pUserName, pPassword, pAllowLogin, pAdministrator, pJobTitle, pDepartment, pSubContractor, pPhone, pViewOnly, pDefaultFileTypeId, pHourlyCost, pAuthUsername, pAuthPassword, pDeletedFlag, pFldWorkOrderPrefix, pMobileUser, pEmployeeRoleId, pReportsToId, pEmployeeStatus, pCallCentreId, pDispatchCentreId, pSchedTimeStart, pSchedTimeEnd);
			SET vId = LAST_INSERT_ID();
			SET vAction = 'I';
		ELSE
			UPDATE Employee SET
				CompanyId = pCompanyId,
				BranchId = pBranchId,
				EmployeeCode = pEmployeeCode,
				FirstName = pFirstName,
				LastName = pLastName,
				EmailAddress = pEmailAddress,
				UserName = pUserName,
				Password = pPassword,
				AllowLogin = pAllowLogin,
				Administrator = pAdministrator,
				JobTitle = pJobTitle,
				Department = pDepartment,
				SubContractor = pSubContractor,
				Phone = pPhone,
				ViewOnly = pViewOnly,
				DefaultFileTypeId = pDefaultFileTypeId,
				HourlyCost = pHourlyCost,
				AuthUsername = pAuthUsername,
				AuthPassword = pAuthPassword,
				DeletedFlag = pDeletedFlag,
				FldWorkOrderPrefix = pFldWorkOrderPrefix,
				MobileUser = pMobileUser,
				EmployeeRoleId = pEmployeeRoleId,
				ReportsToId = pReportsToId,
				EmployeeStatus = pEmployeeStatus,
				CallCentreId = pCallCentreId,
				DispatchCentreId = pDispatchCentreId,
				SchedTimeStart = pSchedTimeStart,
				SchedTimeEnd = pSchedTimeEnd
			WHERE EmployeeId = vId;
		END IF;
		IF pAuditLevel > 0 THEN
			INSERT INTO zzEmployee SELECT Employee.*, vAction, UTC_TIMESTAMP(3), pUID FROM Employee WHERE EmployeeId = vId;
		END IF;
		SELECT vId AS EmployeeId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzEmployee SELECT EmployeeId, COALESCE(?, CompanyId), COALESCE(?, BranchId), COALESCE(?, EmployeeCode), COALESCE(?, FirstName), COALESCE(?, LastName), COALESCE(?, EmailAddress), COALESCE(?, UserName), COALESCE(?, Password), COALESCE(?, AllowLogin), COALESCE(?, Administrator), COALESCE(?, JobTitle), COALESCE(?, Department), COALESCE(?, SubContractor), COALESCE(?, Phone), COALESCE(?, ViewOnly), COALESCE(?, DefaultFileTypeId), COALESCE(?, HourlyCost), COALESCE(?, AuthUsername), COALESCE(?, AuthPassword), COALESCE(?, DeletedFlag), COALESCE(?, FldWorkOrderPrefix), COALESCE(?, MobileUser), COALESCE(?, EmployeeRoleId), COALESCE(?, ReportsToId), COALESCE(?, EmployeeStatus), COALESCE(?, CallCentreId), COALESCE(?, DispatchCentreId), COALESCE(?, SchedTimeStart), COALESCE(?, SchedTimeEnd), ''U'', UTC_TIMESTAMP(3), ? FROM Employee WHERE ', pCriteria);
			EXECUTE stmt USING pCompanyId, pBranchId, pEmployeeCode, pFirstName, pLastName, pEmailAddress, pUserName, pPassword, pAllowLogin, pAdministrator, pJobTitle, pDepartment, pSubContractor, pPhone, pViewOnly, pDefaultFileTypeId, pHourlyCost, pAuthUsername, pAuthPassword, pDeletedFlag, pFldWorkOrderPrefix, pMobileUser, pEmployeeRoleId, pReportsToId, pEmployeeStatus, pCallCentreId, pDispatchCentreId, pSchedTimeStart, pSchedTimeEnd, pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('UPDATE Employee SET CompanyId = COALESCE(?, CompanyId), BranchId = COALESCE(?, BranchId), EmployeeCode = COALESCE(?, EmployeeCode), FirstName = COALESCE(?, FirstName), LastName = COALESCE(?, LastName), EmailAddress = COALESCE(?, EmailAddress), UserName = COALESCE(?, UserName), Password = COALESCE(?, Password), AllowLogin = COALESCE(?, AllowLogin), Administrator = COALESCE(?, Administrator), JobTitle = COALESCE(?, JobTitle), Department = COALESCE(?, Department), SubContractor = COALESCE(?, SubContractor), Phone = COALESCE(?, Phone), ViewOnly = COALESCE(?, ViewOnly), DefaultFileTypeId = COALESCE(?, DefaultFileTypeId), HourlyCost = COALESCE(?, HourlyCost), AuthUsername = COALESCE(?, AuthUsername), AuthPassword = COALESCE(?, AuthPassword), DeletedFlag = COALESCE(?, DeletedFlag), FldWorkOrderPrefix = COALESCE(?, FldWorkOrderPrefix), MobileUser = COALESCE(?, MobileUser), EmployeeRoleId = COALESCE(?, EmployeeRoleId), ReportsToId = COALESCE(?, ReportsToId), EmployeeStatus = COALESCE(?, EmployeeStatus), CallCentreId = COALESCE(?, CallCentreId), DispatchCentreId = COALESCE(?, DispatchCentreId), SchedTimeStart = COALESCE(?, SchedTimeStart), SchedTimeEnd = COALESCE(?, SchedTimeEnd) WHERE ', pCriteria);
		EXECUTE stmt USING pCompanyId, pBranchId, pEmployeeCode, pFirstName, pLastName, pEmailAddress, pUserName, pPassword, pAllowLogin, pAdministrator, pJobTitle, pDepartment, pSubContractor, pPhone, pViewOnly, pDefaultFileTypeId, pHourlyCost, pAuthUsername, pAuthPassword, pDeletedFlag, pFldWorkOrderPrefix, pMobileUser, pEmployeeRoleId, pReportsToId, pEmployeeStatus, pCallCentreId, pDispatchCentreId, pSchedTimeStart, pSchedTimeEnd;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS zsp_EmployeeDelete;
DELIMITER //
-- Deletes the row with the id or, with a criteria, every matching row; hardDelete 1 removes them, 0 sets DeletedFlag = 'Y'.
CREATE PROCEDURE zsp_EmployeeDelete(
	IN pId INT,
	IN pCompanyId INT,
	IN pBranchId INT,
	IN pEmployeeCode VARCHAR(255),
	IN pFirstName VARCHAR(255),
	IN pLastName VARCHAR(255),
	IN pEmailAddress VARCHAR(255),
	IN pUserName VARCHAR(255),
	IN pPassword VARCHAR(255),
	IN pAllowLogin VARCHAR(255),
	IN pAdministrator VARCHAR(255),
	IN pJobTitle VARCHAR(255),
	IN pDepartment VARCHAR(255),
	IN pSubContractor VARCHAR(255),
	IN pPhone VARCHAR(255),
	IN pViewOnly VARCHAR(255),
	IN pDefaultFileTypeId INT,
	IN pHourlyCost DECIMAL(19,4),
	IN pAuthUsername VARCHAR(255),
	IN pAuthPassword VARCHAR(255),
	IN pDeletedFlag VARCHAR(255),
	IN pFldWorkOrderPrefix VARCHAR(255),
	IN pMobileUser VARCHAR(255),
	IN pEmployeeRoleId INT,
	IN pReportsToId INT,
	IN pEmployeeStatus VARCHAR(255),
	IN pCallCentreId INT,
	IN pDispatchCentreId INT,
	IN pSchedTimeStart VARCHAR(255),
	IN pSchedTimeEnd VARCHAR(255),
	IN pAuditLevel INT,
	IN pUID INT,
	IN pCriteria LONGTEXT,
	IN pHardDelete INT)
BEGIN
	IF IFNULL(pCriteria, '') = '' THEN
		IF pAuditLevel > 0 THEN
			INSERT INTO zzEmployee SELECT Employee.*, 'D', UTC_TIMESTAMP(3), pUID FROM Employee WHERE EmployeeId = pId;
		END IF;
		IF pHardDelete = 1 THEN
			DELETE FROM Employee WHERE EmployeeId = pId;
		ELSE
			UPDATE Employee SET DeletedFlag = 'Y' WHERE EmployeeId = pId;
		END IF;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzEmployee SELECT Employee.*, ''D'', UTC_TIMESTAMP(3), ? FROM Employee WHERE ', pCriteria);
			EXECUTE stmt USING pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT(IF(pHardDelete = 1, 'DELETE FROM Employee', 'UPDATE Employee SET DeletedFlag = ''Y'''), ' WHERE ', pCriteria);
		EXECUTE stmt;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP TABLE IF EXISTS FldSysSetting;
CREATE TABLE FldSysSetting (
	FldSysSettingId CHAR(36) NOT NULL PRIMARY KEY,
	SettingName VARCHAR(255),
	SettingValue VARCHAR(1000),
	ForOffice VARCHAR(255),
	ForTablet VARCHAR(255),
	ForEmployee VARCHAR(255),
	EmployeeId INT
);

DROP TABLE IF EXISTS zzFldSysSetting;
CREATE TABLE zzFldSysSetting (
	FldSysSettingId CHAR(36),
	SettingName VARCHAR(255),
	SettingValue VARCHAR(1000),
	ForOffice VARCHAR(255),
	ForTablet VARCHAR(255),
	ForEmployee VARCHAR(255),
	EmployeeId INT,
	zzAction CHAR(1),
	zzTs DATETIME(3),
	zzUID INT
);

DROP PROCEDURE IF EXISTS zsp_FldSysSettingCommit;
DELIMITER //
-- With no criteria: an empty id inserts a row under a new id, any other id updates that row; the
-- one result is the id. With a criteria (a mass edit): every matching row gets the non-NULL values.
CREATE PROCEDURE zsp_FldSysSettingCommit(
	IN pId CHAR(36),
	IN pSettingName VARCHAR(255),
	IN pSettingValue VARCHAR(1000),
	IN pForOffice VARCHAR(255),
	IN pForTablet VARCHAR(255),
	IN pForEmployee VARCHAR(255),
	IN pEmployeeId INT,
	IN pAuditLevel INT,
	IN pCriteria LONGTEXT,
	IN pUID INT)
BEGIN
	DECLARE vId CHAR(36) DEFAULT pId;
	DECLARE vAction CHAR(1) DEFAULT 'U';
	IF IFNULL(pCriteria, '') = '' THEN
		IF vId IS NULL OR vId = '00000000-0000-0000-0000-000000000000' THEN
			SET vId = UUID();
			INSERT INTO FldSysSetting (FldSysSettingId, SettingName, SettingValue, ForOffice, ForTablet, ForEmployee, EmployeeId)
				VALUES (vId, pSettingName, pSettingValue, pForOffice, pForTablet, pForEmployee, pEmployeeId);
			SET vAction = 'I';
		ELSE
			UPDATE FldSysSetting SET
				SettingName = pSettingName,
				SettingValue = pSettingValue,
				ForOffice = pForOffice,
				ForTablet = pForTablet,
				ForEmployee = pForEmployee,
				EmployeeId = pEmployeeId
			WHERE FldSysSettingId = vId;
		END IF;
		IF pAuditLevel > 0 THEN
			INSERT INTO zzFldSysSetting SELECT FldSysSetting.*, vAction, UTC_TIMESTAMP(3), pUID FROM FldSysSetting WHERE FldSysSettingId = vId;
		END IF;
		SELECT vId AS FldSysSettingId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzFldSysSetting SELECT FldSysSettingId, COALESCE(?, SettingName), COALESCE(?, SettingValue), COALESCE(?, ForOffice), COALESCE(?, ForTablet), COALESCE(?, ForEmployee), COALESCE(?, EmployeeId), ''U'', UTC_TIMESTAMP(3), ? FROM FldSysSetting WHERE ', pCriteria);
			EXECUTE stmt USING pSettingName, pSettingValue, pForOffice, pForTablet, pForEmployee, pEmployeeId, pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('UPDATE FldSysSetting SET SettingName = COALESCE(?, SettingName), SettingValue = COALESCE(?, SettingValue), ForOffice = COALESCE(?, ForOffice), ForTablet = COALESCE(?, ForTablet), ForEmployee = COALESCE(?, ForEmployee), EmployeeId = COALESCE(?, EmployeeId) WHERE ', pCriteria);
		EXECUTE stmt USING pSettingName, pSettingValue, pForOffice, pForTablet, pForEmployee, pEmployeeId;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS zsp_FldSysSettingDelete;
DELIMITER //
-- Deletes the row with the id or, with a criteria, every matching row; the table has no DeletedFlag, so a soft delete removes them too.
CREATE PROCEDURE zsp_FldSysSettingDelete(
	IN pId CHAR(36),
	IN pSettingName VARCHAR(255),
	IN pSettingValue VARCHAR(1000),
	IN pForOffice VARCHAR(255),
	IN pForTablet VARCHAR(255),
	IN pForEmployee VARCHAR(255),
	IN pEmployeeId INT,
	IN pAuditLevel INT,
	IN pUID INT,
	IN pCriteria LONGTEXT,
	IN pHardDelete INT)
BEGIN
	IF IFNULL(pCriteria, '') = '' THEN
		IF pAuditLevel > 0 THEN
			INSERT INTO zzFldSysSetting SELECT FldSysSetting.*, 'D', UTC_TIMESTAMP(3), pUID FROM FldSysSetting WHERE FldSysSettingId = pId;
		END IF;
		DELETE FROM FldSysSetting WHERE FldSysSettingId = pId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzFldSysSetting SELECT FldSysSetting.*, ''D'', UTC_TIMESTAMP(3), ? FROM FldSysSetting WHERE ', pCriteria);
			EXECUTE stmt USING pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('DELETE FROM FldSysSetting WHERE ', pCriteria);
		EXECUTE stmt;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP TABLE IF EXISTS SpellCheck;
CREATE TABLE SpellCheck (
	SpellCheckId CHAR(36) NOT NULL PRIMARY KEY,
	IntId INT,
	GuidId CHAR(36),
	EntityName VARCHAR(255),
	FieldName VARCHAR(255),
	MaxLength INT,
	EditDescription VARCHAR(255),
	StartTs DATETIME,
	UserName VARCHAR(255),
	Status VARCHAR(255),
	StatusTs DATETIME,
	HighlightCount INT
);

DROP TABLE IF EXISTS zzSpellCheck;
CREATE TABLE zzSpellCheck (
	SpellCheckId CHAR(36),
	IntId INT,
	GuidId CHAR(36),
	EntityName VARCHAR(255),
	FieldName VARCHAR(255),
	MaxLength INT,
	EditDescription VARCHAR(255),
	StartTs DATETIME,
	UserName VARCHAR(255),
	Status VARCHAR(255),
	StatusTs DATETIME,
	HighlightCount INT,
	zzAction CHAR(1),
	zzTs DATETIME(3),
	zzUID INT
);

DROP PROCEDURE IF EXISTS zsp_SpellCheckCommit;
DELIMITER //
-- With no criteria: an empty id inserts a row under a new id, any other id updates that row; the
-- one result is the id. With a criteria (a mass edit): every matching row gets the non-NULL values.
CREATE PROCEDURE zsp_SpellCheckCommit(
	IN pId CHAR(36),
	IN pIntId INT,
	IN pGuidId CHAR(36),
	IN pEntityName VARCHAR(255),
	IN pFieldName VARCHAR(255),
	IN pMaxLength INT,
	IN pEditDescription VARCHAR(255),
	IN pStartTs DATETIME,
	IN pUserName VARCHAR(255),
	IN pStatus VARCHAR(255),
	IN pStatusTs DATETIME,
	IN pHighlightCount INT,
	IN pAuditLevel INT,
	IN pCriteria LONGTEXT,
	IN pUID INT)
BEGIN
	DECLARE vId CHAR(36) DEFAULT pId;
	DECLARE vAction CHAR(1) DEFAULT 'U';
	IF IFNULL(pCriteria, '') = '' THEN
		IF vId IS NULL OR vId = '00000000-0000-0000-0000-000000000000' THEN
			SET vId = UUID();
			INSERT INTO SpellCheck (SpellCheckId, IntId, GuidId, EntityName, FieldName, MaxLength, EditDescription, StartTs, UserName, Status, StatusTs, HighlightCount)
				VALUES (vId, pIntId, pGuidId, pEntityName, pFieldName, pMaxLength, pEditDescription, pStartTs, pUserName, pStatus, pStatusTs, pHighlightCount);
			SET vAction = 'I';
		ELSE
			UPDATE SpellCheck SET
				IntId = pIntId,
				GuidId = pGuidId,
				EntityName = pEntityName,
				FieldName = pFieldName,
				MaxLength = pMaxLength,
				EditDescription = pEditDescription,
				StartTs = pStartTs,
				UserName = pUserName,
				Status = pStatus,
				StatusTs = pStatusTs,
				HighlightCount = pHighlightCount
			WHERE SpellCheckId = vId;
		END IF;
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheck SELECT SpellCheck.*, vAction, UTC_TIMESTAMP(3), pUID FROM SpellCheck WHERE SpellCheckId = vId;
		END IF;
		SELECT vId AS SpellCheckId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheck SELECT SpellCheckId, COALESCE(?, IntId), COALESCE(?, GuidId), COALESCE(?, EntityName), COALESCE(?, FieldName), COALESCE(?, MaxLength), COALESCE(?, EditDescription), COALESCE(?, StartTs), COALESCE(?, UserName), COALESCE(?, Status), COALESCE(?, StatusTs), COALESCE(?, HighlightCount), ''U'', UTC_TIMESTAMP(3), ? FROM SpellCheck WHERE ', pCriteria);
			EXECUTE stmt USING pIntId, pGuidId, pEntityName, pFieldName, pMaxLength, pEditDescription, pStartTs, pUserName, pStatus, pStatusTs, pHighlightCount, pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('UPDATE SpellCheck SET IntId = COALESCE(?, IntId), GuidId = COALESCE(?, GuidId), EntityName = COALESCE(?, EntityName), FieldName = COALESCE(?, FieldName), MaxLength = COALESCE(?, MaxLength), EditDescription = COALESCE(?, EditDescription), StartTs = COALESCE(?, StartTs), UserName = COALESCE(?, UserName), Status = COALESCE(?, Status), StatusTs = COALESCE(?, StatusTs), HighlightCount = COALESCE(?, HighlightCount) WHERE ', pCriteria);
		EXECUTE stmt USING pIntId, pGuidId, pEntityName, pFieldName, pMaxLength, pEditDescription, pStartTs, pUserName, pStatus, pStatusTs, pHighlightCount;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS zsp_SpellCheckDelete;
DELIMITER //
-- Deletes the row with the id or, with a criteria, every matching row; the table has no DeletedFlag, so a soft delete removes them too.
CREATE PROCEDURE zsp_SpellCheckDelete(
	IN pId CHAR(36),
	IN pIntId INT,
	IN pGuidId CHAR(36),
	IN pEntityName VARCHAR(255),
	IN pFieldName VARCHAR(255),
	IN pMaxLength INT,
	IN pEditDescription VARCHAR(255),
	IN pStartTs DATETIME,
	IN pUserName VARCHAR(255),
	IN pStatus VARCHAR(255),
	IN pStatusTs DATETIME,
	IN pHighlightCount INT,
	IN pAuditLevel INT,
	IN pUID INT,
	IN pCriteria LONGTEXT,
	IN pHardDelete INT)
BEGIN
	IF IFNULL(pCriteria, '') = '' THEN
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheck SELECT SpellCheck.*, 'D', UTC_TIMESTAMP(3), pUID FROM SpellCheck WHERE SpellCheckId = pId;
		END IF;
		DELETE FROM SpellCheck WHERE SpellCheckId = pId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheck SELECT SpellCheck.*, ''D'', UTC_TIMESTAMP(3), ? FROM SpellCheck WHERE ', pCriteria);
			EXECUTE stmt USING pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('DELETE FROM SpellCheck WHERE ', pCriteria);
		EXECUTE stmt;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP TABLE IF EXISTS SpellCheckText;
CREATE TABLE SpellCheckText (
	SpellCheckTextId CHAR(36) NOT NULL PRIMARY KEY,
	SpellCheckId CHAR(36),
	CheckText LONGTEXT
);

DROP TABLE IF EXISTS zzSpellCheckText;
CREATE TABLE zzSpellCheckText (
	SpellCheckTextId CHAR(36),
	SpellCheckId CHAR(36),
	CheckText LONGTEXT,
	zzAction CHAR(1),
	zzTs DATETIME(3),
	zzUID INT
);

DROP PROCEDURE IF EXISTS zsp_SpellCheckTextCommit;
DELIMITER //
-- With no criteria: an empty id inserts a row under a new id, any other id updates that row; the
-- one result is the id. With a criteria (a mass edit): every matching row gets the non-NULL values.
CREATE PROCEDURE zsp_SpellCheckTextCommit(
	IN pId CHAR(36),
	IN pSpellCheckId CHAR(36),
	IN pCheckText LONGTEXT,
	IN pAuditLevel INT,
	IN pCriteria LONGTEXT,
	IN pUID INT)
BEGIN
	DECLARE vId CHAR(36) DEFAULT pId;
	DECLARE vAction CHAR(1) DEFAULT 'U';
	IF IFNULL(pCriteria, '') = '' THEN
		IF vId IS NULL OR vId = '00000000-0000-0000-0000-000000000000' THEN
			SET vId = UUID();
			INSERT INTO SpellCheckText (SpellCheckTextId, SpellCheckId, CheckText)
				VALUES (vId, pSpellCheckId, pCheckText);
			SET vAction = 'I';
		ELSE
			UPDATE SpellCheckText SET
				SpellCheckId = pSpellCheckId,
				CheckText = pCheckText
			WHERE SpellCheckTextId = vId;
		END IF;
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheckText SELECT SpellCheckText.*, vAction, UTC_TIMESTAMP(3), pUID FROM SpellCheckText WHERE SpellCheckTextId = vId;
		END IF;
		SELECT vId AS SpellCheckTextId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheckText SELECT SpellCheckTextId, COALESCE(?, SpellCheckId), COALESCE(?, CheckText), ''U'', UTC_TIMESTAMP(3), ? FROM SpellCheckText WHERE ', pCriteria);
			EXECUTE stmt USING pSpellCheckId, pCheckText, pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('UPDATE SpellCheckText SET SpellCheckId = COALESCE(?, SpellCheckId), CheckText = COALESCE(?, CheckText) WHERE ', pCriteria);
		EXECUTE stmt USING pSpellCheckId, pCheckText;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS zsp_SpellCheckTextDelete;
DELIMITER //
-- Deletes the row with the id or, with a criteria, every matching row; the table has no DeletedFlag, so a soft delete removes them too.
CREATE PROCEDURE zsp_SpellCheckTextDelete(
	IN pId CHAR(36),
	IN pSpellCheckId CHAR(36),
	IN pCheckText LONGTEXT,
	IN pAuditLevel INT,
	IN pUID INT,
	IN pCriteria LONGTEXT,
	IN pHardDelete INT)
BEGIN
	IF IFNULL(pCriteria, '') = '' THEN
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheckText SELECT SpellCheckText.*, 'D', UTC_TIMESTAMP(3), pUID FROM SpellCheckText WHERE SpellCheckTextId = pId;
		END IF;
		DELETE FROM SpellCheckText WHERE SpellCheckTextId = pId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheckText SELECT SpellCheckText.*, ''D'', UTC_TIMESTAMP(3), ? FROM SpellCheckText WHERE ', pCriteria);
			EXECUTE stmt USING pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('DELETE FROM SpellCheckText WHERE ', pCriteria);
		EXECUTE stmt;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP TABLE IF EXISTS SpellCheckCustom;
CREATE TABLE SpellCheckCustom (
	SpellCheckCustomId CHAR(36) NOT NULL PRIMARY KEY,
	CustomText VARCHAR(255),
	Username VARCHAR(255),
	CreateTs DATETIME,
	Exclude VARCHAR(255)
);

DROP TABLE IF EXISTS zzSpellCheckCustom;
CREATE TABLE zzSpellCheckCustom (
	SpellCheckCustomId CHAR(36),
	CustomText VARCHAR(255),
	Username VARCHAR(255),
	CreateTs DATETIME,
	Exclude VARCHAR(255),
	zzAction CHAR(1),
	zzTs DATETIME(3),
	zzUID INT
);

DROP PROCEDURE IF EXISTS zsp_SpellCheckCustomCommit;
DELIMITER //
-- With no criteria: an empty id inserts a row under a new id, any other id updates that row; the
-- one result is the id. With a criteria (a mass edit): every matching row gets the non-NULL values.
CREATE PROCEDURE zsp_SpellCheckCustomCommit(
	IN pId CHAR(36),
	IN pCustomText VARCHAR(255),
	IN pUsername VARCHAR(255),
	IN pCreateTs DATETIME,
	IN pExclude VARCHAR(255),
	IN pAuditLevel INT,
	IN pCriteria LONGTEXT,
	IN pUID INT)
BEGIN
	DECLARE vId CHAR(36) DEFAULT pId;
	DECLARE vAction CHAR(1) DEFAULT 'U';
	IF IFNULL(pCriteria, '') = '' THEN
		IF vId IS NULL OR vId = '00000000-0000-0000-0000-000000000000' THEN
			SET vId = UUID();
			INSERT INTO SpellCheckCustom (SpellCheckCustomId, CustomText, Username, CreateTs, Exclude)
				VALUES (vId, pCustomText, pUsername, pCreateTs, pExclude);
			SET vAction = 'I';
		ELSE
			UPDATE SpellCheckCustom SET
				CustomText = pCustomText,
				Username = pUsername,
				CreateTs = pCreateTs,
				Exclude = pExclude
			WHERE SpellCheckCustomId = vId;
		END IF;
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheckCustom SELECT SpellCheckCustom.*, vAction, UTC_TIMESTAMP(3), pUID FROM SpellCheckCustom WHERE SpellCheckCustomId = vId;
		END IF;
		SELECT vId AS SpellCheckCustomId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheckCustom SELECT SpellCheckCustomId, COALESCE(?, CustomText), COALESCE(?, Username), COALESCE(?, CreateTs), COALESCE(?, Exclude), ''U'', UTC_TIMESTAMP(3), ? FROM SpellCheckCustom WHERE ', pCriteria);
			EXECUTE stmt USING pCustomText, pUsername, pCreateTs, pExclude, pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('UPDATE SpellCheckCustom SET CustomText = COALESCE(?, CustomText), Username = COALESCE(?, Username), CreateTs = COALESCE(?, CreateTs), Exclude = COALESCE(?, Exclude) WHERE ', pCriteria);
		EXECUTE stmt USING pCustomText, pUsername, pCreateTs, pExclude;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS zsp_SpellCheckCustomDelete;
DELIMITER //
-- Deletes the row with the id or, with a criteria, every matching row; the table has no DeletedFlag, so a soft delete removes them too.
CREATE PROCEDURE zsp_SpellCheckCustomDelete(
	IN pId CHAR(36),
	IN pCustomText VARCHAR(255),
	IN pUsername VARCHAR(255),
	IN pCreateTs DATETIME,
	IN pExclude VARCHAR(255),
	IN pAuditLevel INT,
	IN pUID INT,
	IN pCriteria LONGTEXT,
	IN pHardDelete INT)
BEGIN
	IF IFNULL(pCriteria, '') = '' THEN
		IF pAuditLevel > 0 THEN
			INSERT INTO zzSpellCheckCustom SELECT SpellCheckCustom.*, 'D', UTC_TIMESTAMP(3), pUID FROM SpellCheckCustom WHERE SpellCheckCustomId = pId;
		END IF;
		DELETE FROM SpellCheckCustom WHERE SpellCheckCustomId = pId;
	ELSE
		IF pAuditLevel > 0 THEN
			PREPARE stmt FROM CONCAT('INSERT INTO zzSpellCheckCustom SELECT SpellCheckCustom.*, ''D'', UTC_TIMESTAMP(3), ? FROM SpellCheckCustom WHERE ', pCriteria);
			EXECUTE stmt USING pUID;
			DEALLOCATE PREPARE stmt;
		END IF;
		PREPARE stmt FROM CONCAT('DELETE FROM SpellCheckCustom WHERE ', pCriteria);
		EXECUTE stmt;
		DEALLOCATE PREPARE stmt;
	END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ksp_SpellCheckUpdateDictionary;
DELIMITER //
-- Adds each word of the list (one a line, CR LF or LF) that SpellCheckCustom does not hold yet.
CREATE PROCEDURE ksp_SpellCheckUpdateDictionary(
	IN pCustom LONGTEXT,
	IN pUserName VARCHAR(255),
	IN pEmployeeId INT)
BEGIN
	DECLARE vRest LONGTEXT DEFAULT REPLACE(IFNULL(pCustom, ''), CHAR(13), '');
	DECLARE vWord VARCHAR(255);
	DECLARE vPos INT;
	DECLARE vId CHAR(36);
	WHILE vRest <> '' DO
		SET vPos = LOCATE(CHAR(10), vRest);
		IF vPos = 0 THEN
			SET vWord = TRIM(vRest);
			SET vRest = '';
		ELSE
			SET vWord = TRIM(LEFT(vRest, vPos - 1));
			SET vRest = SUBSTRING(vRest, vPos + 1);
		END IF;
		IF vWord <> '' AND NOT EXISTS (SELECT 1 FROM SpellCheckCustom WHERE BINARY CustomText = BINARY vWord) THEN
			SET vId = UUID();
			INSERT INTO SpellCheckCustom (SpellCheckCustomId, CustomText, Username, CreateTs, Exclude)
				VALUES (vId, vWord, pUserName, NOW(), 'N');
			INSERT INTO zzSpellCheckCustom SELECT SpellCheckCustom.*, 'I', UTC_TIMESTAMP(3), pEmployeeId
				FROM SpellCheckCustom WHERE SpellCheckCustomId = vId;
		END IF;
	END WHILE;
END //
DELIMITER ;

DROP FUNCTION IF EXISTS fnSpellCheckGetCustomDictionary;
DELIMITER //
-- The words of SpellCheckCustom that are not excluded, sorted, CR LF between them.
CREATE FUNCTION fnSpellCheckGetCustomDictionary() RETURNS LONGTEXT
READS SQL DATA
BEGIN
	RETURN (SELECT IFNULL(GROUP_CONCAT(CustomText ORDER BY CustomText SEPARATOR 0x0D0A), '')
		FROM SpellCheckCustom WHERE IFNULL(Exclude, '') <> 'Y');
END //
DELIMITER ;
