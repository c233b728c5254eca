-- Schema and seed data of the shop's database (PostgreSQL).
CREATE TABLE Category (CategoryId serial PRIMARY KEY, CategoryName text NOT NULL, CategoryImage text);
CREATE TABLE Product (ProductId serial PRIMARY KEY, CategoryId int NOT NULL REFERENCES Category,
    ProductName text NOT NULL, ProductImage text, Price numeric(10,2) NOT NULL, CreatedDate timestamp NOT NULL DEFAULT now());
CREATE TABLE Country (CountryId serial PRIMARY KEY, CountryName text NOT NULL);
CREATE TABLE State (StateId serial PRIMARY KEY, CountryId int NOT NULL REFERENCES Country, StateName text NOT NULL);
CREATE TABLE City (CityId serial PRIMARY KEY, StateId int NOT NULL REFERENCES State, CityName text NOT NULL);
CREATE TABLE UserAdmin (UserId serial PRIMARY KEY, FirstName text, LastName text, Email text NOT NULL UNIQUE, Password text NOT NULL,
    Address1 text, CountryId int REFERENCES Country, StateId int REFERENCES State, CityId int REFERENCES City, Zip text,
    RoleId int NOT NULL, IsActive boolean NOT NULL);
CREATE TABLE Orders (OrderId serial PRIMARY KEY, UserId int NOT NULL REFERENCES UserAdmin, OrderDate timestamp NOT NULL DEFAULT now(),
    Status text NOT NULL DEFAULT 'Placed', TotalPayment numeric(10,2) NOT NULL, ShippingAddress text, ShippingCountryId int,
    ShippingStateId int, ShippingCityId int, ShippingPostCode text, NameOnCard text, CardNumber text, Month int, Year int);
CREATE TABLE ProductOrder (OrderId int NOT NULL REFERENCES Orders, ProductId int NOT NULL REFERENCES Product,
    Quantity int NOT NULL, Price numeric(10,2) NOT NULL);

INSERT INTO Category (CategoryName, CategoryImage) VALUES
    ('Books', '/Content/blank.png'), ('Music', '/Content/blank.png'), ('Garden', '/Content/blank.png');
INSERT INTO Product (CategoryId, ProductName, ProductImage, Price, CreatedDate) VALUES
    (1, 'Cookbook', '/Content/blank.png', 12.50, now()),
    (1, 'Atlas', '/Content/blank.png', 30.00, now() - interval '1 day'),
    (1, 'Old Almanac', '/Content/blank.png', 5.00, now() - interval '3 months'),
    (2, 'Guitar Strings', '/Content/blank.png', 8.25, now()),
    (2, 'Drum Sticks', '/Content/blank.png', 15.00, now());
INSERT INTO Country (CountryName) VALUES ('India'), ('Canada');
INSERT INTO State (CountryId, StateName) VALUES (1, 'Gujarat'), (1, 'Kerala'), (2, 'Ontario'), (2, 'Quebec');
INSERT INTO City (StateId, CityName) VALUES (1, 'Surat'), (1, 'Rajkot'), (2, 'Kochi'), (3, 'Toronto'), (3, 'Ottawa'), (4, 'Montreal');
INSERT INTO UserAdmin (FirstName, LastName, Email, Password, Address1, CountryId, StateId, CityId, Zip, RoleId, IsActive) VALUES
    ('Ada', 'Admin', 'admin@shop.test', 'admin123', '1 Main Road', 1, 1, 1, '395001', 1, true),
    ('Ivan', 'Idle', 'inactive@shop.test', 'idle123', '2 Side Street', 2, 3, 4, 'M5H 2N2', 2, false),
    ('Carla', 'Customer', 'customer@shop.test', 'customer123', '3 Lake Avenue', 2, 3, 5, 'K1P 1J1', 2, true);
