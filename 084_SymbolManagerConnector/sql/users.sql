-- The two users of the symbol database (ConnectionSettings defaults): one that reads (and stamps the
-- last use of a symbol), one that also writes. Run as root after schema.sql.
CREATE USER IF NOT EXISTS 'bee_reader'@'%' IDENTIFIED BY 'bee_reader_pw';
CREATE USER IF NOT EXISTS 'bee_writer'@'%' IDENTIFIED BY 'bee_writer_pw';
GRANT SELECT ON bee_syminfo.* TO 'bee_reader'@'%';
-- every user records when it last used a symbol (UnderlyingGrid.WriteLastDateTimeUsedSymbols)
GRANT UPDATE (lastUsed) ON bee_syminfo.securities_info TO 'bee_reader'@'%';
GRANT SELECT, INSERT, UPDATE, DELETE ON bee_syminfo.* TO 'bee_writer'@'%';
FLUSH PRIVILEGES;
