-- Databases and user named in 001_Quering1Example/App.config and 002_Quering2Example/App.config.
-- Run as root: mysql < db.sql (it can be run again). The programs create their tables themselves.
CREATE DATABASE IF NOT EXISTS quering1 CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS quering2 CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'quering'@'localhost' IDENTIFIED BY 'quering';
GRANT ALL PRIVILEGES ON quering1.* TO 'quering'@'localhost';
GRANT ALL PRIVILEGES ON quering2.* TO 'quering'@'localhost';
