-- The symbol database that 084_SymbolManagerConnector reads and writes (the tables and columns its plain
-- SQL names; queries whose text is encoded in the code are not covered). Run as root.
CREATE DATABASE IF NOT EXISTS bee_syminfo CHARACTER SET utf8mb4;
USE bee_syminfo;

CREATE TABLE IF NOT EXISTS `names` (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `name__name__` VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS categories (
  id INT NOT NULL PRIMARY KEY,
  `category__category_name__` VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS markets (
  id INT NOT NULL PRIMARY KEY,
  `market__market_name__` VARCHAR(100) NOT NULL,
  market_id INT NULL,
  market_name VARCHAR(100) NULL
);

CREATE TABLE IF NOT EXISTS sectors (
  id INT NOT NULL PRIMARY KEY,
  `sector__sector_name__` VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS currencies (
  id INT NOT NULL PRIMARY KEY,
  `currency__currency_name__` VARCHAR(10) NOT NULL
);

CREATE TABLE IF NOT EXISTS ticks (
  id INT NOT NULL PRIMARY KEY,
  `tick__tick_name__` VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS securities (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  symbol VARCHAR(64) NOT NULL,
  name_id INT NOT NULL,
  point_value DOUBLE NOT NULL DEFAULT 1,
  multiplier DOUBLE NOT NULL DEFAULT 1,
  hasOptions TINYINT NOT NULL DEFAULT 0,
  isin VARCHAR(12) NULL,
  dateOfExpiration DATETIME NULL,
  useBidAsk INT NOT NULL DEFAULT 0,
  owner INT NOT NULL DEFAULT -1,
  currency_id INT NOT NULL,
  tick_id INT NOT NULL,
  totalReturn INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS securities_info (
  security_id INT NOT NULL PRIMARY KEY,
  category_id INT NOT NULL,
  market_id INT NOT NULL,
  sector_id INT NOT NULL,
  lastUsed DATETIME NULL
);

CREATE TABLE IF NOT EXISTS security_symbols (
  security_id INT NOT NULL,
  dataSource VARCHAR(64) NOT NULL,
  brokerSymbol VARCHAR(64) NOT NULL,
  priority INT NOT NULL DEFAULT 0,
  selected TINYINT NOT NULL DEFAULT 0,
  PRIMARY KEY (security_id, dataSource, brokerSymbol)
);

CREATE TABLE IF NOT EXISTS securities_categorized (security_id INT NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS securities_dividends (security_id INT NOT NULL);
CREATE TABLE IF NOT EXISTS securities_futures (security_id INT NOT NULL);
CREATE TABLE IF NOT EXISTS securities_options (underlyingID INT NOT NULL);

CREATE TABLE IF NOT EXISTS `_universes` (
  tableID INT NOT NULL,
  tableName VARCHAR(64) NOT NULL,
  underlyingID INT NOT NULL
);

CREATE TABLE IF NOT EXISTS users_sessions (
  user_id INT NOT NULL,
  market_id INT NOT NULL,
  dt_log DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS currency (currency_id INT NOT NULL PRIMARY KEY, currency_name VARCHAR(10) NOT NULL);
CREATE TABLE IF NOT EXISTS tick (tick_id INT NOT NULL PRIMARY KEY, tick_name VARCHAR(50) NOT NULL);
CREATE TABLE IF NOT EXISTS sector (sector_id INT NOT NULL PRIMARY KEY, sector_name VARCHAR(100) NOT NULL);

CREATE TABLE IF NOT EXISTS market_name (
  exchange_id INT NOT NULL,
  description VARCHAR(64) NOT NULL,
  language_code CHAR(2) NOT NULL
);

-- 083 (the symbol database editor): the virtual securities that SecurityDetailsPanel adds and edits.
CREATE TABLE IF NOT EXISTS tbl_virtual_securities (
  ID_Sec INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ID_Wizard INT NOT NULL,
  Currency VARCHAR(10) NOT NULL,
  Name VARCHAR(255) NOT NULL
);
