-- The events table the Database tab reads (MariaDB). The program creates and fills the
-- HelperPriorities and HelperFacilities tables itself on the first refresh.
CREATE TABLE SystemEvents (
	ID int unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DeviceReportedTime datetime NULL,
	Facility smallint NULL,
	Priority smallint NULL,
	FromHost varchar(60) NULL,
	Message text
);
