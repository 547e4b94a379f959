USE ZenriLorTest
CREATE TABLE Items (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL, Price REAL, Stock INTEGER, Updated TEXT);
INSERT INTO Items (ID, Name, Price, Stock) VALUES (1, '감기약', 3500.5, 10);
INSERT INTO Items (ID, Name, Price, Stock) VALUES (2, '소화제', 2000, 5);
