create table "tBaseOperator" ("sGuid" text primary key, "sName" text not null, "sPassword" text not null, "bValid" boolean not null default true);
create table "tBaseDepartment" ("sGuid" text primary key, "sName" text not null);
create table "tBaseDepartmentSub" ("sGuid" text primary key, "sName" text not null, "sGuidtBaseDepartment" text not null references "tBaseDepartment");
create table "tBaseEmployee" ("sGuid" text primary key, "sName" text not null, "sGuidtBaseDepartmentSub" text not null references "tBaseDepartmentSub");
create table "tWorkOrder" ("sGuid" text primary key, "sName" text not null);
create table "tWorkOrderDetail" ("sGuid" text primary key, "sGuidtWorkOrder" text not null references "tWorkOrder", "sGuidtBaseEmployee" text not null references "tBaseEmployee");
create table "tWorkLog" ("sGuid" text primary key, "dCreateDate" timestamp not null,
  "sGuidtBaseEmployee" text, "sNametBaseEmployee" text, "sGuidtBaseDepartment" text, "sNametBaseDepartment" text,
  "sGuidtBaseDepartmentSub" text, "sNametBaseDepartmentSub" text, "sGuidtBaseOperator" text, "sNametBaseOperator" text);
create table "tWorkLogDetail" ("sGuid" text primary key, "sGuidtWorkLog" text not null references "tWorkLog",
  "sGuidtWorkOrder" text, "sNametWorkOrder" text, "nHoursCount" numeric(6,2) not null, "bOvertime" boolean not null, "bApproval" boolean not null default false, "sLogText" text);
