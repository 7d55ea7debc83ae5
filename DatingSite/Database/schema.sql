-- Tables and stored procedures of the dating site service, for PostgreSQL.
-- Each procedure the service calls is a function of the same name taking named arguments; a
-- procedure whose return value the service reads returns it as the function's result.
-- Safe to load again: tables are created only when missing, functions are replaced.

CREATE TABLE IF NOT EXISTS "Users" (
	"ID" serial PRIMARY KEY,
	"UserName" varchar(30) NOT NULL UNIQUE,
	"Md5Password" varchar(32) NOT NULL,
	"FullName" varchar(70) NOT NULL,
	"Email" varchar(100) NOT NULL UNIQUE,
	"BirthDate" timestamp NOT NULL,
	"Town" varchar(50) NOT NULL,
	"Gender" varchar(1) NOT NULL,
	"VisitorsCount" integer NOT NULL DEFAULT 0,
	"LastActivity" timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

CREATE TABLE IF NOT EXISTS "AdminCredentials" (
	"ID" serial PRIMARY KEY,
	"UserName" varchar(30) NOT NULL UNIQUE,
	"Md5Password" varchar(32) NOT NULL
);

CREATE TABLE IF NOT EXISTS "Categories" (
	"ID" serial PRIMARY KEY,
	"UserID" integer NOT NULL REFERENCES "Users" ON DELETE CASCADE,
	"CategoryName" varchar(50) NOT NULL,
	"IsNewFriendsCategory" boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS "Friends" (
	"ID" serial PRIMARY KEY,
	"CategoryID" integer NOT NULL REFERENCES "Categories" ON DELETE CASCADE,
	"FriendUserID" integer NOT NULL REFERENCES "Users" ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS "Messages" (
	"ID" serial PRIMARY KEY,
	"UserIDFrom" integer NOT NULL REFERENCES "Users" ON DELETE CASCADE,
	"UserIDTo" integer NOT NULL REFERENCES "Users" ON DELETE CASCADE,
	"TimeSent" timestamp NOT NULL DEFAULT LOCALTIMESTAMP,
	"MessageText" varchar(7000) NOT NULL,
	"IsNew" boolean NOT NULL DEFAULT true
);

CREATE TABLE IF NOT EXISTS "Pictures" (
	"ID" serial PRIMARY KEY,
	"UserID" integer NOT NULL UNIQUE REFERENCES "Users" ON DELETE CASCADE,
	"PictureBytes" bytea NOT NULL,
	"PictureName" varchar(100)
);

CREATE TABLE IF NOT EXISTS "ExceptionsLog" (
	"ID" serial PRIMARY KEY,
	"LogTime" timestamp NOT NULL DEFAULT LOCALTIMESTAMP,
	"ExceptionType" varchar(50),
	"Message" varchar(512),
	"InnerExceptions" varchar(1024),
	"StackTrace" varchar(4096),
	"SourceObject" varchar(50),
	"SourceMethod" varchar(50),
	"AdditionalInformation" varchar(50)
);

-- Users

CREATE OR REPLACE FUNCTION "spI_User"("UserName" varchar, "Md5Password" varchar, "FullName" varchar,
	"Email" varchar, "BirthDate" timestamp, "Town" varchar, "Gender" varchar) RETURNS integer AS $$
	INSERT INTO "Users" ("UserName", "Md5Password", "FullName", "Email", "BirthDate", "Town", "Gender")
	VALUES ($1, $2, $3, $4, $5, $6, $7) RETURNING "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_User"("ID" integer, "FullName" varchar, "Email" varchar,
	"BirthDate" timestamp, "Town" varchar, "Gender" varchar) RETURNS integer AS $$
	WITH u AS (UPDATE "Users" SET "FullName" = $2, "Email" = $3, "BirthDate" = $4, "Town" = $5, "Gender" = $6
		WHERE "Users"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_ChangeUserPassword"("ID" integer, "OldPasswordMd5" varchar, "NewPasswordMd5" varchar) RETURNS integer AS $$
	WITH u AS (UPDATE "Users" SET "Md5Password" = $3 WHERE "Users"."ID" = $1 AND "Md5Password" = $2 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_IncreaseProfileVisits"("UserID" integer) RETURNS integer AS $$
	WITH u AS (UPDATE "Users" SET "VisitorsCount" = "VisitorsCount" + 1 WHERE "ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_UpdateUserLastActivity"("UserID" integer) RETURNS integer AS $$
	WITH u AS (UPDATE "Users" SET "LastActivity" = LOCALTIMESTAMP WHERE "ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

-- Categories, friends, messages and the picture go with the user.
CREATE OR REPLACE FUNCTION "spD_User"("ID" integer) RETURNS integer AS $$
	WITH d AS (DELETE FROM "Users" WHERE "Users"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM d;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_User"("ID" integer) RETURNS SETOF "Users" AS $$
	SELECT * FROM "Users" WHERE "Users"."ID" = $1;
$$ LANGUAGE sql;

-- A NULL filter means any; the age is counted in whole years from the birth date.
CREATE OR REPLACE FUNCTION "SearchUsersFilter"(aUser "Users", aTown varchar, aGender varchar, aAgeFrom integer, aAgeTo integer) RETURNS boolean AS $$
	SELECT (aTown IS NULL OR lower(aUser."Town") = lower(aTown))
		AND (aGender IS NULL OR aUser."Gender" = aGender)
		AND (aAgeFrom IS NULL OR date_part('year', age(aUser."BirthDate")) >= aAgeFrom)
		AND (aAgeTo IS NULL OR date_part('year', age(aUser."BirthDate")) <= aAgeTo);
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_SearchUsers"("PageIndex" integer, "PageSize" integer, "Town" varchar,
	"Gender" varchar, "AgeFrom" integer, "AgeTo" integer) RETURNS SETOF "Users" AS $$
	SELECT * FROM "Users" u WHERE "SearchUsersFilter"(u, $3, $4, $5, $6)
	ORDER BY u."UserName", u."ID" OFFSET $1 * $2 LIMIT $2;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_SearchUsers"("Town" varchar, "Gender" varchar, "AgeFrom" integer,
	"AgeTo" integer, "GetAllResultsCount" boolean) RETURNS integer AS $$
	SELECT count(*)::integer FROM "Users" u WHERE "SearchUsersFilter"(u, $1, $2, $3, $4);
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetUserPasswordHash"("ID" integer) RETURNS varchar AS $$
	SELECT "Md5Password" FROM "Users" WHERE "Users"."ID" = $1;
$$ LANGUAGE sql;

-- 0 when no user matches.
CREATE OR REPLACE FUNCTION "spS_CheckUserCredentials"("UserName" varchar, "Md5Password" varchar) RETURNS integer AS $$
	SELECT COALESCE((SELECT "ID" FROM "Users" WHERE "Users"."UserName" = $1 AND "Users"."Md5Password" = $2), 0);
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_CheckUserEmailExist"("Email" varchar, "AvoidUserID" integer) RETURNS integer AS $$
	SELECT (EXISTS (SELECT 1 FROM "Users" WHERE "Users"."Email" = $1 AND ($2 IS NULL OR "ID" <> $2)))::integer;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_CheckUserNameExist"("UserName" varchar) RETURNS integer AS $$
	SELECT (EXISTS (SELECT 1 FROM "Users" WHERE "Users"."UserName" = $1))::integer;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_UsersCount"() RETURNS integer AS $$
	SELECT count(*)::integer FROM "Users";
$$ LANGUAGE sql;

-- Admins

CREATE OR REPLACE FUNCTION "spU_ChangeAdminPassword"("ID" integer, "OldPasswordMd5" varchar, "NewPasswordMd5" varchar) RETURNS integer AS $$
	WITH u AS (UPDATE "AdminCredentials" SET "Md5Password" = $3 WHERE "AdminCredentials"."ID" = $1 AND "Md5Password" = $2 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetAdminPasswordHash"("ID" integer) RETURNS varchar AS $$
	SELECT "Md5Password" FROM "AdminCredentials" WHERE "AdminCredentials"."ID" = $1;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_CheckAdminCredentials"("UserName" varchar, "Md5Password" varchar) RETURNS integer AS $$
	SELECT COALESCE((SELECT "ID" FROM "AdminCredentials" WHERE "AdminCredentials"."UserName" = $1 AND "AdminCredentials"."Md5Password" = $2), 0);
$$ LANGUAGE sql;

-- Categories

CREATE OR REPLACE FUNCTION "spI_Category"("UserId" integer, "CategoryName" varchar, "IsNewFriendsCategory" boolean) RETURNS integer AS $$
	INSERT INTO "Categories" ("UserID", "CategoryName", "IsNewFriendsCategory") VALUES ($1, $2, $3) RETURNING "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_ChangeCategoryName"("ID" integer, "CategoryName" varchar) RETURNS integer AS $$
	WITH u AS (UPDATE "Categories" SET "CategoryName" = $2 WHERE "Categories"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

-- The friends in the category go with it.
CREATE OR REPLACE FUNCTION "spD_Category"("ID" integer) RETURNS integer AS $$
	WITH d AS (DELETE FROM "Categories" WHERE "Categories"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM d;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_Category"("ID" integer) RETURNS SETOF "Categories" AS $$
	SELECT * FROM "Categories" WHERE "Categories"."ID" = $1;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetNewFriendsCategoryForUser"("UserID" integer) RETURNS SETOF "Categories" AS $$
	SELECT * FROM "Categories" WHERE "Categories"."UserID" = $1 AND "IsNewFriendsCategory";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetCategoriesForUser"("UserID" integer) RETURNS SETOF "Categories" AS $$
	SELECT * FROM "Categories" WHERE "Categories"."UserID" = $1 ORDER BY "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetCategoryOwnerUserID"("ID" integer) RETURNS integer AS $$
	SELECT COALESCE((SELECT "UserID" FROM "Categories" WHERE "Categories"."ID" = $1), 0);
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_CheckCategoryNameExist"("UserID" integer, "CategoryName" varchar) RETURNS integer AS $$
	SELECT (EXISTS (SELECT 1 FROM "Categories" WHERE "Categories"."UserID" = $1 AND "Categories"."CategoryName" = $2))::integer;
$$ LANGUAGE sql;

-- Friends

CREATE OR REPLACE FUNCTION "spI_Friend"("CategoryID" integer, "FriendUserID" integer) RETURNS integer AS $$
	INSERT INTO "Friends" ("CategoryID", "FriendUserID") VALUES ($1, $2) RETURNING "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spI_AddInNewFriendsCategory"("UserID" integer, "FriendUserID" integer) RETURNS integer AS $$
	INSERT INTO "Friends" ("CategoryID", "FriendUserID")
	SELECT "ID", $2 FROM "Categories" WHERE "Categories"."UserID" = $1 AND "IsNewFriendsCategory" RETURNING "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spU_MoveFriend"("ID" integer, "CategoryID" integer) RETURNS integer AS $$
	WITH u AS (UPDATE "Friends" SET "CategoryID" = $2 WHERE "Friends"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spD_Friend"("ID" integer) RETURNS integer AS $$
	WITH d AS (DELETE FROM "Friends" WHERE "Friends"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM d;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_Friend"("ID" integer) RETURNS SETOF "Friends" AS $$
	SELECT * FROM "Friends" WHERE "Friends"."ID" = $1;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetFriendsForCategory"("CategoryID" integer)
	RETURNS TABLE ("ID" integer, "UserName" varchar, "FriendUserID" integer) AS $$
	SELECT f."ID", u."UserName", f."FriendUserID" FROM "Friends" f JOIN "Users" u ON u."ID" = f."FriendUserID"
	WHERE f."CategoryID" = $1 ORDER BY u."UserName";
$$ LANGUAGE sql;

-- No row when the entry does not exist.
CREATE OR REPLACE FUNCTION "spS_GetFriendOwnerUserID"("ID" integer) RETURNS SETOF integer AS $$
	SELECT c."UserID" FROM "Friends" f JOIN "Categories" c ON c."ID" = f."CategoryID" WHERE f."ID" = $1;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_CheckFriendExist"("UserID" integer, "FriendUserID" integer) RETURNS integer AS $$
	SELECT (EXISTS (SELECT 1 FROM "Friends" f JOIN "Categories" c ON c."ID" = f."CategoryID"
		WHERE c."UserID" = $1 AND f."FriendUserID" = $2))::integer;
$$ LANGUAGE sql;

-- Messages

CREATE OR REPLACE FUNCTION "spI_Message"("UserIDFrom" integer, "UserIDTo" integer, "MessageText" varchar) RETURNS integer AS $$
	INSERT INTO "Messages" ("UserIDFrom", "UserIDTo", "MessageText") VALUES ($1, $2, $3) RETURNING "ID";
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spD_AllMessagesToUser"("UserID" integer) RETURNS integer AS $$
	WITH d AS (DELETE FROM "Messages" WHERE "UserIDTo" = $1 RETURNING 1)
	SELECT count(*)::integer FROM d;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetFullConversation"("UserID1" integer, "UserID2" integer)
	RETURNS TABLE ("ID" integer, "UserIDFrom" integer, "UserIDTo" integer, "UserNameFrom" varchar,
		"UserNameTo" varchar, "TimeSent" timestamp, "MessageText" varchar, "IsNew" boolean) AS $$
	SELECT m."ID", m."UserIDFrom", m."UserIDTo", uf."UserName", ut."UserName", m."TimeSent", m."MessageText", m."IsNew"
	FROM "Messages" m JOIN "Users" uf ON uf."ID" = m."UserIDFrom" JOIN "Users" ut ON ut."ID" = m."UserIDTo"
	WHERE (m."UserIDFrom" = $1 AND m."UserIDTo" = $2) OR (m."UserIDFrom" = $2 AND m."UserIDTo" = $1)
	ORDER BY m."ID";
$$ LANGUAGE sql;

-- The last MessagesCount messages of the conversation, oldest first.
CREATE OR REPLACE FUNCTION "spS_GetConversation"("UserID1" integer, "UserID2" integer, "MessagesCount" integer)
	RETURNS TABLE ("ID" integer, "UserIDFrom" integer, "UserIDTo" integer, "UserNameFrom" varchar,
		"UserNameTo" varchar, "TimeSent" timestamp, "MessageText" varchar, "IsNew" boolean) AS $$
	SELECT * FROM (SELECT * FROM "spS_GetFullConversation"($1, $2) c ORDER BY c."ID" DESC LIMIT $3) l ORDER BY l."ID";
$$ LANGUAGE sql;

-- Marks read the messages from UserIDFrom to UserIDTo among the last MessagesCount of the conversation.
CREATE OR REPLACE FUNCTION "spU_MarkConversationRead"("UserIDFrom" integer, "UserIDTo" integer, "MessagesCount" integer) RETURNS integer AS $$
	WITH u AS (UPDATE "Messages" SET "IsNew" = false WHERE "UserIDFrom" = $1 AND "UserIDTo" = $2 AND "IsNew"
		AND "ID" IN (SELECT c."ID" FROM "spS_GetFullConversation"($1, $2) c ORDER BY c."ID" DESC LIMIT $3) RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_GetNewMessagesCounts"("UserID" integer) RETURNS TABLE ("UserIDFrom" integer, "MessagesCount" integer) AS $$
	SELECT m."UserIDFrom", count(*)::integer FROM "Messages" m WHERE m."UserIDTo" = $1 AND m."IsNew" GROUP BY m."UserIDFrom";
$$ LANGUAGE sql;

-- Pictures

CREATE OR REPLACE FUNCTION "spIU_SetUserPicture"("UserID" integer, "PictureBytes" bytea) RETURNS integer AS $$
	WITH u AS (INSERT INTO "Pictures" ("UserID", "PictureBytes") VALUES ($1, $2)
		ON CONFLICT ("UserID") DO UPDATE SET "PictureBytes" = EXCLUDED."PictureBytes" RETURNING 1)
	SELECT count(*)::integer FROM u;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spD_Picture"("ID" integer) RETURNS integer AS $$
	WITH d AS (DELETE FROM "Pictures" WHERE "Pictures"."ID" = $1 RETURNING 1)
	SELECT count(*)::integer FROM d;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION "spS_PictureBytes"("UserID" integer) RETURNS TABLE ("PictureBytes" bytea) AS $$
	SELECT p."PictureBytes" FROM "Pictures" p WHERE p."UserID" = $1;
$$ LANGUAGE sql;

-- Exceptions

CREATE OR REPLACE FUNCTION "spI_ExceptionsLog"("ExceptionType" varchar, "Message" varchar, "InnerExceptions" varchar,
	"StackTrace" varchar, "SourceObject" varchar, "SourceMethod" varchar, "AdditionalInformation" varchar) RETURNS integer AS $$
	INSERT INTO "ExceptionsLog" ("ExceptionType", "Message", "InnerExceptions", "StackTrace", "SourceObject",
		"SourceMethod", "AdditionalInformation") VALUES ($1, $2, $3, $4, $5, $6, $7) RETURNING "ID";
$$ LANGUAGE sql;
