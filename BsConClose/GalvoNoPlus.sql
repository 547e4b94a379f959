USE GalvoNoPlus
CREATE TABLE Config (환경코드 TEXT PRIMARY KEY, 적용 TEXT);
INSERT INTO Config (환경코드, 적용) VALUES ('0000000146', '.');
INSERT INTO Config (환경코드, 적용) VALUES ('0000000147', 'BSCLOSE');
INSERT INTO Config (환경코드, 적용) VALUES ('0000000148', 'sa');
INSERT INTO Config (환경코드, 적용) VALUES ('0000000149', 'Zenri#1433');
