-- EF's schema "web" is this database; the user is the one that Web.config's MPACTContext names.
CREATE DATABASE IF NOT EXISTS web;
CREATE TABLE IF NOT EXISTS web.ReportedData (
    SCFId INT NOT NULL PRIMARY KEY,
    Status VARCHAR(50) NULL,
    Rating SMALLINT NULL,
    CouncilDistrict VARCHAR(50) NULL,
    Precinct VARCHAR(50) NULL,
    Sector VARCHAR(50) NULL,
    Neighborhood VARCHAR(100) NULL,
    Category VARCHAR(100) NULL,
    RequestTypeId SMALLINT NULL
);
CREATE USER IF NOT EXISTS 'mpact'@'localhost' IDENTIFIED BY 'mpact';
CREATE USER IF NOT EXISTS 'mpact'@'127.0.0.1' IDENTIFIED BY 'mpact';
GRANT SELECT, INSERT, DELETE ON web.* TO 'mpact'@'localhost', 'mpact'@'127.0.0.1';
