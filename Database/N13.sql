-- N13 schema (T-SQL) and the first admin account: admin / admin (AdminPassword is Oper.MD5 of the password).
CREATE TABLE N13Admin (AdminName nvarchar(50), AdminPassword nvarchar(50));
CREATE TABLE N13PUser (UID int, Username nvarchar(50), Password nvarchar(50));
CREATE TABLE N13Department (DID int IDENTITY(1,1) PRIMARY KEY, DepartmentName nvarchar(50));
CREATE TABLE N13Programmer (PGID int IDENTITY(1,1) PRIMARY KEY, PGName nvarchar(50), PGAddress nvarchar(200),
    PGPhone nvarchar(50), PGDepartmentID int);
CREATE TABLE N13Customer (UserID int IDENTITY(1,1) PRIMARY KEY, UserName nvarchar(50), PCity nvarchar(50),
    Phone nvarchar(50), QQ nvarchar(50));
CREATE TABLE N13Project (PID int IDENTITY(1,1) PRIMARY KEY, PStartDate datetime, PEndDate datetime,
    PLanguage nvarchar(50), PDataServer nvarchar(50), PURL nvarchar(200), PIsXF bit, PName nvarchar(100), UserID int,
    PAmount decimal(18,2), PFQAmount nvarchar(200), PCustomerHK decimal(18,2), ProgrammerID int, FuJian nvarchar(200),
    xfYear int DEFAULT 0);
CREATE TABLE N13Function (FID int IDENTITY(1,1) PRIMARY KEY, PID int, FunctionContent ntext, FDate datetime,
    state nvarchar(10) DEFAULT '1');
CREATE TABLE N13LatentCustomer (LUserID int IDENTITY(1,1) PRIMARY KEY, Address nvarchar(200), Email nvarchar(100),
    Web nvarchar(200), Phone nvarchar(50), Fax nvarchar(50), LinkMan nvarchar(50), QQ nvarchar(50),
    CompanyIntro nvarchar(1000));
INSERT INTO N13Admin (AdminName, AdminPassword) VALUES ('admin', '21232F297A57A5A743894A0E4A801FC3');
