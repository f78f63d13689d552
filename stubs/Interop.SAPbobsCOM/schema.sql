-- Schema of one company's store for the stand-in of the ERP server (Interop.SAPbobsCOM).
-- Run once when <Server>/<CompanyDB>.db is created. Tables are those the client code queries.

-- Company settings and users who may connect (UserName / Password).
create table OADM ("CompnyName" text, "EnableBranches" text not null default 'N');
create table OUSR ("USER_CODE" text primary key, "PASSWORD" text not null, "U_NAME" text);
insert into OUSR ("USER_CODE", "PASSWORD", "U_NAME") values ('manager', 'manager', 'Administrator');

-- Stored business objects and service data (XML by object type and key) and key numbering.
create table OBOS ("ObjType" text not null, "ObjKey" text not null, "Xml" text not null, primary key ("ObjType", "ObjKey"));
create table ONNM ("ObjType" text not null, "Field" text not null, "Last" integer not null, primary key ("ObjType", "Field"));

-- User-defined objects, their child tables, user tables and user fields.
-- DTW reads the type of a user-defined object as the fifth column of "select * from OUDO".
create table OUDO ("Code" text primary key, "Name" text, "TableName" text, "LogTable" text, "TYPE" integer);
-- Valid values of system columns with their descriptions (a recordset field's ValidValue).
create table VLV ("TableName" text not null, "Column" text not null, "Value" text not null, "Descr" text, primary key ("TableName", "Column", "Value"));
insert into VLV values ('OUDO', 'TYPE', '1', 'Master Data'), ('OUDO', 'TYPE', '3', 'Document');
create table UDO1 ("Code" text not null, "SonNum" integer not null, "TableName" text, primary key ("Code", "SonNum"));
create table OUTB ("TableName" text primary key, "Descr" text, "ObjectType" integer not null default 0);
create table CUFD ("TableID" text not null, "FieldID" integer not null, "AliasID" text not null, "Descr" text,
    "TypeID" text not null default 'A', "EditSize" integer not null default 10, "Dflt" text, primary key ("TableID", "FieldID"));

-- Exchange rates set through the bridge object.
create table ORTT ("RateDate" text not null, "Currency" text not null, "Rate" real, primary key ("RateDate", "Currency"));

-- Document headers, looked up by DocNum, DocSubType and Series.
create table ODRF ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OINV ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORIN ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ODLN ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORDN ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORDR ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OPCH ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORPC ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OPDN ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORPD ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OPOR ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OQUT ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OPQT ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OIGN ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OIGE ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OPRQ ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ORCT ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table OVPM ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ODPI ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
create table ODPO ("DocEntry" integer primary key, "DocNum" integer, "ObjType" text, "DocSubType" text, "Series" integer, "CardCode" text, "DocDate" text);
