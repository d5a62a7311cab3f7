/*
 * Holds the T-SQL text the program sends to SQL Server to record how an instance is set up. It
 * covers host and instance identity, default file paths, Database Mail, trace flags, server
 * triggers, certificates, logins, roles and permissions, per-database settings, files, backups and
 * objects, Agent jobs, audits, linked servers, live connections, services and network-protocol
 * registry values. Every member is a public static string; nothing here opens a connection or runs
 * a query. Many per-database queries contain a {DATABASEID} token and getIPx contains an {IPX}
 * token, so callers must fill these in before the text is valid T-SQL. Many queries fall back to a
 * one-row message when the catalog they read is empty.
 */
namespace SQLRecorder.shared
{
    /// <summary>
    /// Has no instance state and no methods. The fields are static and not readonly, so assigning
    /// one anywhere changes the text that every later caller reads.
    /// </summary>
    public class sqlscripts
    {
        /// <summary>
        /// Fills a table variable with matching lines from the current error log (xp_readerrorlog
        /// 0,1) plus the registry TCP/IP Hostname and Domain, tagged 'Host' and 'Dom'. The UNION
        /// then parses the rows into label/value pairs. Instance text runs from the first quote to
        /// two characters before the first period: in "Server name is 'ABC'." the quote is at 16
        /// and the period at 21, so SUBSTRING(sname,17,3) gives ABC. Port text is the span from
        /// '&lt;' up to ']' with the '&lt;ipv4&gt;' or '&lt;ipv6&gt;' tag removed, so "&lt;ipv4&gt;
        /// N]" gives " N". UNION removes duplicate rows and sets no output order.
        /// </summary>
        public static string serverRegReadInfo = @"Declare @server table (logdate datetime, processid varchar(100), sname varchar(4000))
				Insert into @server
				EXEC xp_readerrorlog 0,1,N'Server name is', null ,null, null, N'asc'
				Insert into @server
				EXEC xp_readerrorlog 0,1,N'Server is listening on', N'any',null, null, N'asc'

				/*FIND the physical hostname if not using microsoft clustering*/
				declare @dir nvarchar(4000) 

				exec master.dbo.xp_regread 
					N'HKEY_LOCAL_MACHINE',
					N'SYSTEM\CurrentControlSet\Services\Tcpip\Parameters',
					N'Hostname',
					@dir output
				Insert into @server(logdate,processid,sname)
				select GETDATE(),'Host',@dir

				exec master.dbo.xp_regread 
					N'HKEY_LOCAL_MACHINE',
					N'SYSTEM\CurrentControlSet\Services\Tcpip\Parameters',
					N'Domain',
					@dir output
				Insert into @server(logdate,processid,sname)
				select GETDATE(),'Dom',@dir

				SELECT 'HOST Name: ', d.[Node Name]
					FROM (Select UPPER(sname) as [Node Name] from @server where processid = 'Host') as d
				UNION
					SELECT 'Server Instance: ', a.ServerName
					FROM (Select SUBSTRING(sname,charindex('''',sname,0)+1,(charindex('.',sname,0)-charindex('''',sname,0))-2)
					as ServerName from @server where processid like 'spid%') as a
					WHERE a.ServerName NOT LIKE '%any%'
				UNION
					SELECT 'IPv4 Port: ', b.[IPv4 Port]
					FROM (Select REPLACE(SUBSTRING(sname,charindex('<',sname,0),(charindex(']',sname,0)-charindex('<',sname,0))),'<ipv4>','')
					as [IPv4 Port] from @server where sname like '%<ipv4>%') as b
				UNION
					SELECT 'IPv6 Port: ', c.[IPv6 Port]
					FROM (Select ISNULL(REPLACE(SUBSTRING(sname,charindex('<',sname,0),(charindex(']',sname,0)-charindex('<',sname,0))),'<ipv6>',''),'')
					as [IPv6 Port] from @server where  sname like '%<ipv6>%' ) as c
				UNION
					Select 'Domain Name: ', e.[Domain Name]
					FROM (Select UPPER(sname) as [Domain Name] from @server where processid = 'Dom') as e

";
        public static string ServerInformation = @"SELECT
                            SERVERPROPERTY('machinename')[Machine Name],
                            RIGHT(@@version, LEN(@@version)- 3 -charindex (' ON ', @@VERSION)) [Operating System],
                            CAST((physical_memory_kb/1024/1024)+1 as varchar(20)) + ' GB' [MEMORY],
                            cpu_count [Processor Count],
                            SERVERPROPERTY ('servername')[Server Name],
                            SERVERPROPERTY('instancename')[Instance Name],
                            @@Version [Version Information],
                            SERVERPROPERTY('productversion')[Product Version], 
                            SERVERPROPERTY ('productlevel')[Product Level], 
                            SERVERPROPERTY ('edition')[Edition],
                            SERVERPROPERTY('EngineEdition')[SQL Server Engine Edition],
                            SERVERPROPERTY('licensetype')[License Type],
                            SERVERPROPERTY('numLicenses')[Number of Licenses],
                            SERVERPROPERTY ('collation')[SQL Server Collation],
                            CASE SERVERPROPERTY('IsClustered')
		                            WHEN 1 THEN 'Clustered' 
		                            WHEN 0 THEN 'Not Clustered' 
	                            END AS [IsClustered],
                            CASE WHEN FULLTEXTSERVICEPROPERTY('IsFullTextInstalled') = 1 THEN 'INSTALLED' ELSE 'NOT INSTALLED' 
		                            END [Full-Text Service], 
                            CASE SERVERPROPERTY('IsIntegratedSecurityOnly') 
		                            WHEN 1 THEN 'Windows Authentication' 
		                            WHEN 0 THEN 'Windows and SQL Server Authentication' 
	                            END as [Authentication Mode] ,
                            CASE SERVERPROPERTY('IsHadrEnabled')
		                            WHEN 1 THEN 'TRUE' 
		                            WHEN 0 THEN 'FALSE' 
	                            END AS [High Availability Enabled],
                            case when (SERVERPROPERTY('issingleuser')=1 ) then 'Yes' else 'No' end as [Is Single User?],
                            case when (SERVERPROPERTY('issyncwithbackup')=1 ) then 'Yes' else 'No' end as [Is Sync with Backup?]                            
                            FROM sys.dm_os_sys_info
                            ";

        /// <summary>
        /// Builds three label/value text rows, each with a tab after the label. With the default
        /// CONCAT_NULL_YIELDS_NULL setting, a NULL property makes the whole row NULL. UNION sets no
        /// output order, so the three lines can come back in any order.
        /// </summary>
        public static string FileLocations = @"select 'Default Data Path:	' + char(9) + CAST(SERVERPROPERTY('InstanceDefaultDataPath') as VARCHAR(256))
			UNION
			SELECT'Default Log Path:	' + char(9) +  CAST(SERVERPROPERTY('InstanceDefaultLogPath')as VARCHAR(256))
			UNION
			SELECT 'Default Backup Path:	' + char(9) + CAST(SERVERPROPERTY('InstanceDefaultBackupPath')as VARCHAR(256))";
        /// <summary>
        /// Returns one row that reports whether the 'Database Mail XPs' option is in use. A
        /// value_in_use other than 0 or 1 would show as NULL.
        /// </summary>
        public static string DatabaseMailEnabled = @"Select 'Database Mail Enabled: ', case value_in_use WHEN 0 THEN 'FALSE' WHEN 1 THEN 'TRUE' END FROM sys.configurations Where Name='Database Mail XPs'";
        public static string DBMailQuery = @"IF ((SELECT value_in_use FROM sys.configurations Where Name='Database Mail XPs') = 1)
			BEGIN
				SELECT p.name, email_address, display_name, servername, port, display_name
				FROM msdb.dbo.sysmail_profile p
				INNER JOIN msdb.dbo.sysmail_profileaccount pa ON  p.profile_id = pa.profile_id
				INNER JOIN msdb.dbo.sysmail_account a         ON pa.account_id = a.account_id 
				LEFT OUTER JOIN msdb.dbo.sysmail_server s     ON a.account_id = s.account_id
				LEFT OUTER JOIN sys.credentials c    ON s.credential_id = c.credential_id
			END
			ELSE 
			BEGIN
				SELECT ' Database Mail is not configured for server ' + @@SERVERNAME [Database Mail]
			END";
        /// <summary>
        /// Lists mail profiles only when at least one exists. Otherwise it returns a one-row
        /// message under a different column name, so callers cannot rely on a fixed set of columns.
        /// </summary>
        public static string DBMailProfiles = @"IF((SELECT COUNT(*) FROM msdb.dbo.sysmail_profile) > 0)
			BEGIN
			SELECT name [Profile Name], Description, last_mod_datetime [Last Edited DTTM], last_mod_user [Last Edited User] FROM msdb.dbo.sysmail_profile
			END
			ELSE
			BEGIN
				SELECT 'No Profiles available for DB Mail' [DB Mail Not Enabled]
			END";
        /// <summary>
        /// Same count-guard pattern as DBMailProfiles, applied to mail accounts. The message column
        /// is named [DBMail Accounts].
        /// </summary>
        public static string DBMailAccounts = @"IF((SELECT COUNT(*) FROM msdb.dbo.sysmail_account) > 0)
			BEGIN
				SELECT name, description, email_address, display_name, replyto_address FROM msdb.dbo.sysmail_account
			END
			ELSE
			BEGIN
				SELECT 'No Accounts Configured for the SQL Mail' [DBMail Accounts]
			END";
        /// <summary>
        /// Has no guard, so an empty sysmail_configuration table gives an empty result rather than
        /// a message row.
        /// </summary>
        public static string DBMailConfigurations = @"SELECT paramname [Configuration], paramvalue [Value], Description FROM msdb.dbo.sysmail_configuration";
        /// <summary>
        /// Uses the same count-guard pattern, on the mail-server table. The fallback message column
        /// is named [DBMail Server].
        /// </summary>
        public static string DBMailServer = @"
			IF((SELECT COUNT(*) FROM msdb.dbo.sysmail_server) > 0)
			BEGIN
				SELECT ServerType, Servername, Port, Username FROM msdb.dbo.sysmail_server
			END
			ELSE
			BEGIN
				SELECT 'No Server Configured for the SQL Mail' [DBMail Server]
			END";
        /// <summary>
        /// Captures DBCC TraceStatus output into a table variable with INSERT…EXEC. This only works
        /// while the table variable has the same four columns that DBCC returns. For each flag it
        /// maps status and global from 0/1 to words and adds the same constant text column to every
        /// row. When no flag is active, it returns a single message row instead.
        /// </summary>
        public static string TraceStatus = @"declare @tracetable Table (traceflag bigint, status int, global int, session int)
				Insert into @tracetable 
				EXEC ('DBCC TraceStatus' )

				IF((Select Count(*) from @tracetable) >= 1)
				BEGIN
				Select traceflag, 
					CASE status 
						When 0 Then 'Disabled'
						When 1 Then 'Enabled'
						End ,
						CASE global 
						When 0 Then 'Not Global to Instance'
						When 1 Then 'Global to Instance'
						End ,
						'Get Definition from https://docs.microsoft.com/en-us/sql/t-sql/database-console-commands/dbcc-traceon-trace-flags-transact-sql?view=sql-server-ver15'
				from @tracetable 
				END
				Else
				Select 'There are NO Trace Flags enabled on the Instance'";
        public static string ServerTriggers = @"IF ((SELECT COUNT(*) FROM master.sys.server_triggers ) >= 1)
			BEGIN			
				SELECT name FROM master.sys.server_triggers; 		
			END
			ELSE
			BEGIN
				SELECT ' There are NO Server Triggers enabled on the server ' + @@SERVERNAME + ' '
			END
			";
        /// <summary>
        /// The guard counts server triggers but the result reads their events, so it returns one
        /// type_desc row per event row. The message row appears only when no server trigger exists.
        /// </summary>
        public static string ServerTriggerEvents = @"IF ((SELECT COUNT(*) FROM master.sys.server_triggers ) >= 1)
			BEGIN			
				SELECT type_desc FROM master.sys.server_trigger_events; 		
			END	
			ELSE
			BEGIN
				SELECT ' There are NO Server Triggers EVENTS enabled on the server ' + @@SERVERNAME 
			END
			";
        /// <summary>
        /// Each column is a label prefix joined to a value, and the column aliases repeat the
        /// labels. Casting a datetime to VARCHAR(12) keeps only the default month-day-year text, so
        /// the time is dropped. With the default null-concatenation setting, a NULL date (for
        /// example, a private key never backed up) makes that column NULL.
        /// </summary>
        public static string ServerCertificates = @"
			Select 'CERTIFICATE NAME: ' +  name [CERTIFICATE NAME:],
				'	Encryption Type: ' + pvt_key_encryption_type_desc [	Encryption Type: ],
				'	Issuer Name: ' + issuer_name [	Issuer Name: ],
				'	Start Date: ' + CAST(start_date as VARCHAR(12)) [	Start Date: ],
				'	Expiration Date: ' + CAST(expiry_date as VARCHAR(12)) [	Expiration Date: ],
				'	Last Backup Date: ' + CAST(pvt_key_last_backup_date as VARCHAR(12)) [	Last Backup Date: ]
			 from sys.certificates  ";
        /// <summary>
        /// The Enabled column inverts is_disabled: 1 shows 'FALSE' and 0 shows 'TRUE'. Rows are
        /// sorted by principal name.
        /// </summary>
        public static string SQLServerLogins = @"SELECT name, type_desc, CASE is_disabled WHEN 1 THEN 'FALSE' WHEN 0 THEN 'TRUE' END AS Enabled, 
				   create_date 
			FROM sys.server_principals
			order by name;
			";
        /// <summary>
        /// Lists each server role (type 'R') with its members folded into one string. The FOR XML
        /// PATH('') subquery joins ', name' plus a line feed for each member in name order.
        /// STUFF(...,1,1,'') then removes only the first character, the leading comma. For members
        /// A and B the built text ', A\n, B\n' becomes ' A\n, B\n'. A role with no members gets
        /// NULL.
        /// </summary>
        public static string SQLServerRoles = @"SELECT Distinct
				   spR.name, CASE spR.is_fixed_role WHEN 1 THEN 'TRUE' WHEN 0 THEN 'FALSE' END [Fixed Role],
      
					stuff((
						select ', ' + spU.name + CHAR(10) 
						from sys.server_principals spU
						JOIN sys.server_role_members AS srm ON srm.member_principal_id = spU.principal_id
						where srm.member_principal_id = spU.principal_id   
						AND spR.principal_id = srm.role_principal_id
						order by spU.name
						for xml path('')
					),1,1,'') as members
				FROM
					sys.server_principals AS spR
				WHERE
					spR.[type] = 'R'
				Order BY spR.Name";
        /// <summary>
        /// Keeps grantees of type S, U or G, which are SQL logins, Windows logins and Windows
        /// groups. This leaves out server roles and certificate-mapped principals. Rows are sorted
        /// by principal name and then by permission name.
        /// </summary>
        public static string SQLServerPermissions = @"SELECT  
			  [srvprin].[name] [server_principal], 
			  [srvprin].[type_desc] [principal_type], 
			  [srvperm].[permission_name], 
			  [srvperm].[state_desc]  
			FROM [sys].[server_permissions] srvperm 
			  INNER JOIN [sys].[server_principals] srvprin 
				ON [srvperm].[grantee_principal_id] = [srvprin].[principal_id] 
			WHERE [srvprin].[type] IN ('S', 'U', 'G') 
			ORDER BY [server_principal], [permission_name]; ";
        /// <summary>
        /// Lists every database except model and tempdb, so master and msdb are included. The owner
        /// column comes from suser_sname(owner_sid) and has no alias, so it arrives unnamed.
        /// </summary>
        public static string databaselist = @"Select name, database_id, create_date, compatibility_level, collation_name, user_access_desc, recovery_model_desc, suser_sname( owner_sid )  from sys.databases where name not in ('model','tempdb') ";
        /// <summary>
        /// {DATABASEID} appears twice and both copies must be replaced with the same numeric id.
        /// Compatibility levels outside 100–150 give NULL. The mirroring value comes from a scalar
        /// subquery, which gives NULL when sys.database_mirroring has no row for the id. An unknown
        /// id returns no rows at all.
        /// </summary>
        public static string databaseInformation = @"Select 
				name [Database Name:],
				create_date [Creation Date:], 
				CASE compatibility_level  
							WHEN 100 THEN 'Microsoft SQL Server 2008'
							WHEN 110 THEN 'Microsoft SQL Server 2012'
							WHEN 120 THEN 'Microsoft SQL Server 2014'
							WHEN 130 THEN 'Microsoft SQL Server 2016'
							WHEN 140 THEN 'Microsoft SQL Server 2017'
							WHEN 150 THEN 'Microsoft SQL Server 2019'
							END as [Compatibility:],
				state_desc as [State],
				collation_name as [Collation:],
				user_access_desc as [User Access Description:],
				recovery_model_desc as [Recovery Model:],
				suser_sname(owner_sid) as [Database Owner:],
				CASE is_fulltext_enabled WHEN 0 THEN 'NO' WHEN 1 THEN 'YES' END [Use Full-Text Indexing:],
				CASE is_trustworthy_on WHEN 0 THEN 'NO' WHEN 1 THEN 'YES' END [Trustworthy:],
				CASE is_broker_enabled WHEN 1 THEN 'TRUE' ELSE 'FALSE' END [Broker Enabled:],
				CASE is_db_chaining_on when 0 then 'No' when 1 then 'Yes' End [Database Chaining Enabled:],
				(SELECT CASE WHEN mirroring_guid is NULL then 'Not Enabled' ELSE 'Enabled' END FROM sys.database_mirroring WHERE database_id = {DATABASEID}) AS [Database Mirroring:]
				from sys.databases 
				where database_id = {DATABASEID}";
        /// <summary>
        /// Returns one row of per-database option flags for the id put in place of {DATABASEID}.
        /// Each 0/1 bit is shown as 'No' or 'Yes', and the *_desc columns pass through as they are.
        /// </summary>
        public static string DatabaseAdvancedSettings = @"Select 
				name as [Database Name:]
				,case is_read_only when 0 then 'No' when 1 then 'Yes' End as [Database ReadOnly:]
				,case is_auto_close_on when 0 then 'No' when 1 then 'Yes' End as [Auto Close Enabled:]
				,case is_auto_shrink_on when 0 then 'No' when 1 then 'Yes' End as [Auto Shrink ON:]
				,snapshot_isolation_state_desc as [Snapshot Isolation:]
				,page_verify_option_desc as [Page Verify:]
				,case is_auto_create_stats_on when 0 then 'No' when 1 then 'Yes' End as [Auto Create Statistics:]
				,case is_auto_update_stats_on when 0 then 'No' when 1 then 'Yes' End as [Auto Update:]
				,case is_ansi_null_default_on when 0 then 'No' when 1 then 'Yes' End as [Ansi Nulls Default ON:]
				,case is_ansi_nulls_on when 0 then 'No' when 1 then 'Yes' End as [Ansi Nulls On:]
				,case is_ansi_padding_on when 0 then 'No' when 1 then 'Yes' End as [Ansi Padding ON:]
				,case is_ansi_warnings_on when 0 then 'No' when 1 then 'Yes' End as [Ansi Warnings ON:]
				,case is_arithabort_on when 0 then 'No' when 1 then 'Yes' End as [IS Arthabort ON:]
				,case is_concat_null_yields_null_on when 0 then 'No' when 1 then 'Yes' End as [Concat Null Yields ON:]
				,case is_numeric_roundabort_on when 0 then 'No' when 1 then 'Yes' End as [Numeric Roundabort ON:]
				,case is_quoted_identifier_on when 0 then 'No' when 1 then 'Yes' End as [Quoted Identifier ON:]
				,case is_recursive_triggers_on when 0 then 'No' when 1 then 'Yes' End as [Recursive Triggers ON:]
				,case is_cursor_close_on_commit_on when 0 then 'No' when 1 then 'Yes' End as [Cursor Close on Commit:]
				,case is_local_cursor_default when 0 then 'No' when 1 then 'Yes' End as [Local Cursor Default:]
				,case is_parameterization_forced when 0 then 'No' when 1 then 'Yes' End as [Parameterization Forced:]
				,case is_master_key_encrypted_by_server when 0 then 'No' when 1 then 'Yes' End as [Master Key Encrypted by Server:]
				,case is_query_store_on when 0 then 'No' when 1 then 'Yes' End as [Query Store ON:]
				,case is_date_correlation_on when 0 then 'No' when 1 then 'Yes' End as [Date Correlation ON:]
				,case is_cdc_enabled when 0 then 'No' when 1 then 'Yes' End as [CDC Enabled:]
				,containment_desc  as [Containment:]
				,delayed_durability_desc as [Delayed Durability:]
				,case is_memory_optimized_elevate_to_snapshot_on when 0 then 'No' when 1 then 'Yes' End as [Memory Optimized Elevate to Snapshot ON:]
			FROM sys.databases 
			Where Database_id = {DATABASEID}";
        /// <summary>
        /// Returns the same kind of one-row report for replication and broker flags. replica_id and
        /// group_database_id are NULL for a database outside an availability group.
        /// </summary>
        public static string DatabasesReplicationSettings = @"Select 
				name as [Database Name:]
				,case is_published when 0 then 'No' when 1 then 'Yes' End as [Published:]
				,case is_subscribed when 0 then 'No' when 1 then 'Yes' End as [Subscribed:]
				,case is_merge_published when 0 then 'No' when 1 then 'Yes' End as [Merge Published:]
				,case is_distributor when 0 then 'No' when 1 then 'Yes' End as [Distributor:]
				,case is_sync_with_backup when 0 then 'No' when 1 then 'Yes' End as [Sync with Backup:]
				,case is_broker_enabled when 0 then 'No' when 1 then 'Yes' End as [Broker Enabled:]
				,case is_honor_broker_priority_on when 0 then 'No' when 1 then 'Yes' End as [Honor Broker Priority ON:]
				,replica_id as [Replica ID:]
				,group_database_id as [Group Database Name:]
				,resource_pool_id	 as [Resource Pool ID:]
			FROM sys.databases 
			WHERE Database_id = {DATABASEID}";
        /// <summary>
        /// The WHERE on a.database_id turns the LEFT JOIN into a match that needs an encryption-key
        /// row, so the first branch runs only when such a row exists. The fallback branch returns
        /// the same three column names with fixed text, so callers get one shape either way.
        /// encryption_state codes 0–6 are spelled out, and any other code gives NULL.
        /// </summary>
        public static string DatabaseEncryptionState = @"
			IF EXISTS (SELECT * from sys.databases b LEFT JOIN sys.dm_database_encryption_keys a on a.database_id = b.database_id WHERE a.database_id = {DATABASEID})
				BEGIN
					SELECT 
				CASE WHEN (b.is_encrypted = 0 ) THEN 'FALSE' WHEN (b.is_encrypted = 1) THEN 'TRUE' END as [Database Encryption:]
				,CASE WHEN ( encryption_state = 0) THEN ' No database encryption key present, no encryption'
							WHEN ( encryption_state = 1 ) THEN ' Unencrypted'
							WHEN ( encryption_state = 2 ) THEN ' Encryption in progress'
							WHEN ( encryption_state = 3 ) THEN ' Encrypted'
							WHEN ( encryption_state = 4 ) THEN ' Key change in progress'
							WHEN ( encryption_state = 5 ) THEN ' Decryption in progress'
							WHEN ( encryption_state = 6 ) THEN ' Protection change in progress (The certificate or asymmetric key that is encrypting the database encryption key is being changed.)'
							END AS [Database Encryption Status:] 
				, a.create_date AS [Create Date: ]
			FROM sys.databases b
			LEFT JOIN sys.dm_database_encryption_keys a on a.database_id = b.database_id WHERE a.database_id = {DATABASEID}
				END
				ELSE
				BEGIN
					SELECT  'FALSE' as [Database Encryption:]
					, ' No database encryption key present, no encryption' AS [Database Encryption Status:] 
					, 'No Database Encryption has been created.' AS [Create Date: ]
				END";
        /// <summary>
        /// Looks up the certificate whose thumbprint matches the database encryption key's
        /// encryptor. The left join keeps a key with no matching certificate, and the CASE turns
        /// its NULL name into a message. A database with no encryption key takes the ELSE branch
        /// and gets the same column name.
        /// </summary>
        public static string DatabaseCertificates = @"IF EXISTS(	SELECT c.name from sys.dm_database_encryption_keys dek 	left join sys.certificates c on dek.encryptor_thumbprint = c.thumbprint
		inner join sys.databases d	on dek.database_id = d.database_id
		WHERE d.database_id = {DATABASEID})
	BEGIN
		select
			CASE WHEN (c.name is NOT NULL) THEN c.name ELSE 'No Certificate available for Database' END AS [DATABASE CERTIFICATES:]
		from sys.dm_database_encryption_keys dek
		left join sys.certificates c
		on dek.encryptor_thumbprint = c.thumbprint
		inner join sys.databases d
		on dek.database_id = d.database_id
		WHERE  d.database_id = {DATABASEID} 
	END
	ELSE SELECT  'No Certificate available for Database '  AS [DATABASE CERTIFICATES:]";
        /// <summary>
        /// size counts 8 KB pages, so size/128 is whole megabytes with the remainder dropped. For
        /// example, 1000 pages gives '7MB'. type=0 keeps only data files, ordered by file_id.
        /// </summary>
        public static string DatabaseDataFiles = @"select 'FILENAME: ' = name, 'STATUS:' =  state_desc, 'FILE LOCATION: ' =  physical_name, 'SIZE: ' = CAST(size/128 AS VARCHAR(20)) + 'MB' from sys.master_files where database_id = {DATABASEID} and type=0 order by file_id";
        /// <summary>
        /// Same as DatabaseDataFiles, but type=1 selects the transaction log files instead.
        /// </summary>
        public static string DatabaseLogFiles = @"select 'FILENAME: ' = name, 'STATUS:' =  state_desc, 'FILE LOCATION: ' =  physical_name, 'SIZE: ' = CAST(size/128 AS VARCHAR(20)) + 'MB' from sys.master_files where database_id = {DATABASEID} and type=1 order by file_id";
        /// <summary>
        /// sys.database_files and sys.filegroups describe only the database the session is using.
        /// So the query builds dynamic SQL with three-part names from db_name() to read the target
        /// database while connected anywhere. Only files whose data_space_id matches a filegroup
        /// are listed, which leaves log files out.
        /// </summary>
        public static string DatabaseFileGroups = @"Declare @stmt varchar(max)
			Select @stmt = '
				SELECT 	fg.name AS [File_Group_Name], sdf.name AS [FileName]	
				FROM [' + db_name({DATABASEID}) + '].[sys].[database_files] sdf
				INNER JOIN
				[' +db_name({DATABASEID}) + '].[sys].[filegroups] fg
				ON sdf.data_space_id=fg.data_space_id'
			EXEC(@stmt)";
        /// <summary>
        /// Checks msdb backup history by database name and returns the newest backup_finish_date
        /// with its description. When no backup row exists, it returns the text 'Not Configured'.
        /// </summary>
        public static string DatabaseLastBackup = @"IF EXISTS (SELECT database_name FROM  msdb.dbo.backupset where database_name = db_name({DATABASEID}))
				BEGIN
					Select top 1 'Last Backup: ', backup_finish_date, description from msdb.dbo.backupset where database_name =db_name({DATABASEID})
			order by backup_finish_date desc
				END
				ELSE
				BEGIN
					SELECT 'LAST Backup: ', 'Not Configured'
				END";
        public static string DatabaseBackupDetails = @"
				IF EXISTS (SELECT database_name FROM  msdb.dbo.backupset where database_name = db_name({DATABASEID}))
				BEGIN	
					DECLARE @DAYCOUNT INT

					SET @DAYCOUNT = 7

					SELECT  
					   CASE (msdb.dbo.backupset.type)
						WHEN 'D' THEN 'Full'
						WHEN 'I' THEN 'Differential'
						WHEN 'L' THEN 'Transaction Log'
						END AS BackupType,
					   msdb.dbo.backupset.backup_start_date,  
					   msdb.dbo.backupset.backup_finish_date, 
					   case when (DATEDIFF(second,  msdb.dbo.backupset.backup_start_date,msdb.dbo.backupset.backup_finish_date) > 60) then
							CAST((CAST(DATEDIFF(second,  msdb.dbo.backupset.backup_start_date,msdb.dbo.backupset.backup_finish_date) as float) / 60.00) AS varchar) + ' Minutes  '
							Else	
							CAST((DATEDIFF(second,  msdb.dbo.backupset.backup_start_date,msdb.dbo.backupset.backup_finish_date)) AS varchar)+ ' secs  '
						End as TimeTaken,
						
					   CAST(Cast(msdb.dbo.backupset.backup_size/1024/1024 AS numeric(10,2))AS VARCHAR(20)) + 'MB' AS 'Backup Size(MB)',   
					   msdb.dbo.backupset.name AS backupset_name
					FROM   msdb.dbo.backupmediafamily  
					   INNER JOIN msdb.dbo.backupset ON msdb.dbo.backupmediafamily.media_set_id = msdb.dbo.backupset.media_set_id   
					--Enter your database below
					and database_name = db_name({DATABASEID})
					and msdb.dbo.backupset.backup_start_date> GETDATE()-@DAYCOUNT and msdb.dbo.backupset.backup_start_date < GETDATE()+1
					ORDER BY  
					   msdb.dbo.backupset.database_name, 
					   msdb.dbo.backupset.backup_start_date desc
				END
				ELSE
				BEGIN
					SELECT 'NO Database Backups have been completed on Database ' + db_name({DATABASEID})
				END
				";
        public static string DatabaseAssemblies = @"
			declare @stmt varchar(max)
				Select @stmt = 'Select name,  ''PERMISSION: '' + permission_set_desc, ''ASSEMBLE NAME: '' + clr_name, case is_user_defined WHEN 0 then ''USER DEFINED: FALSE'' WHEN 1 THEN ''USER DEFINED:TRUE'' END from [' + db_name({DATABASEID}) + '].[sys].[assemblies]'
				EXEC (@stmt)
			";
        /// <summary>
        /// Joins assembly_modules to assemblies in the target database. This gives one row per
        /// CLR-backed module, with its class and method.
        /// </summary>
        public static string DatabaseAssemblyMethods = @"
			declare @stmt varchar(max)
				Select @stmt = 'select ''NAME: '' + name, ''ASSEMBLY CLASS: '' + assembly_class, ''METHOD: '' + assembly_method from [' + db_name({DATABASEID}) + '].[sys].[assembly_modules] sam Join [' + db_name({DATABASEID}) + '].[sys].[assemblies] sa on sa.assembly_id=sam.assembly_id'
				EXEC (@stmt)
			";
        /// <summary>
        /// Lists the CLR user-defined types in the target database, with the assembly class and the
        /// qualified name.
        /// </summary>
        public static string DatabaseAssemblyTypes = @"
			declare @stmt varchar(max)
				Select @stmt = 'select ''NAME: '' + name, ''CLASS:'' + assembly_class, ''QUALIFIED NAME: '' + assembly_qualified_name  from [' + db_name({DATABASEID}) + '].[sys].[assembly_types]'
				EXEC (@stmt)";
        /// <summary>
        /// Reads the sys.sysusers compatibility view of the target database. Each 0/1 flag is
        /// mapped to NO/YES, while the roles column is passed through as it is.
        /// </summary>
        public static string DatabaseUsers = @"declare @stmt varchar(max)
			Select @stmt = 'SELECT name, roles,createdate,case hasdbaccess WHEN 0 THEN ''NO'' WHEN 1 THEN ''YES'' END [DBACCESS], case isntuser WHEN 0 THEN ''NO'' WHEN 1 THEN ''YES'' END [WINDOWS Authenticated],
				case issqluser WHEN 0 THEN ''NO'' WHEN 1 THEN ''YES'' END [SQL Authenticated],case issqlrole WHEN 0 THEN ''NO'' WHEN 1 THEN ''YES'' END [SQL DB Role] FROM [' + db_name({DATABASEID}) + '].[sys].[sysusers]' 
				EXEC (@stmt)";
        /// <summary>
        /// Lists distinct login, host and program for sessions whose dbid equals the id placed in
        /// the text. Sessions whose program name contains the Management Studio text are excluded.
        /// Apart from whitespace it is the same text as DatabaseCurrentlyConnectedDevices.
        /// </summary>
        public static string DatabaseCurrentConnections = @"
			select distinct loginame, hostname, program_name 
					,dbname = case
								when S.dbid = 0 then null
								when S.dbid <> 0 then db_name(S.dbid)
							end
					from  master.dbo.sysprocesses S
					CROSS APPLY SYS.DM_EXEC_SQL_TEXT(S.SQL_HANDLE)AS A 
					where program_name not like '%SQL Server Management Studio%' 
					and S.dbid = {DATABASEID}
				 order by loginame,hostname ";
        /// <summary>
        /// Lists schema names from the target database through a three-part name built from
        /// DB_NAME().
        /// </summary>
        public static string DatabaseSchemas = @"declare @stmt varchar(max)
			SELECT @stmt = 'SELECT name From [' + DB_NAME({DATABASEID}) + '].[sys].[schemas]'
			EXEC (@stmt)";
        /// <summary>
        /// Shows tables as 'schema.table'. The literal dot is written as four quotes inside the
        /// dynamic string, which becomes one quoted '.' once built. is_ms_shipped = 0 drops objects
        /// shipped with SQL Server.
        /// </summary>
        public static string DatabaseTables = @"declare @stmt varchar(max)
			Select @stmt = 'SELECT ss.name + ''.'' + st.name [Table Name], create_date, type_desc
						FROM [' + DB_NAME({DATABASEID}) + '].[sys].[tables] st
						JOIN [' + DB_NAME({DATABASEID}) + '].[sys].[schemas] ss on ss.schema_id=st.schema_id 
						where is_ms_shipped = 0 
						order by ss.name, st.name '
				Exec(@stmt)";
        /// <summary>
        /// Type 'TR' limits the list to SQL DML triggers that are not shipped with SQL Server.
        /// </summary>
        public static string DatabaseTriggers = @"declare @stmt varchar(max)
			SELECT @stmt='Select  name, type_desc, create_date from [' + DB_NAME({DATABASEID}) + '].[sys].[objects]
			where type IN (''TR'')  and is_ms_shipped = 0
			'
			EXEC (@stmt)";
        /// <summary>
        /// The type list covers CLR aggregates (AF), scalar functions (FN), CLR scalar (FS), CLR
        /// table-valued (FT), inline table-valued (IF) and table-valued (TF) functions.
        /// </summary>
        public static string DatabaseFunctions = @"declare @stmt varchar(max)
			SELECT @stmt = 'Select  name, type_desc, create_date from [' + DB_NAME({DATABASEID}) + '].[sys].[objects]
			 where type IN (''AF'',''FN'',''FS'',''FT'',''IF'',''TF'') and is_ms_shipped = 0'
			 Exec(@stmt)";
        /// <summary>
        /// The type list covers T-SQL procedures (P), extended procedures (X) and CLR procedures
        /// (PC).
        /// </summary>
        public static string DatabaseProcedures = @"declare @stmt varchar(max)
			SELECT @stmt='Select  name, type_desc, create_date from [' + DB_NAME({DATABASEID}) + '].[sys].[objects]
			where type IN (''P'',''X'',''PC'')  and is_ms_shipped = 0'
			 Exec(@stmt)";
        /// <summary>
        /// Type 'V' returns views, and is_ms_shipped = 0 drops the system-shipped ones.
        /// </summary>
        public static string DatabaseViews = @"declare @stmt varchar(max)
			SELECT @stmt='Select name, type_desc, create_date from [' + DB_NAME({DATABASEID}) + '].[sys].[objects]
			where type IN (''V'') and is_ms_shipped = 0'
			 Exec(@stmt)";
        /// <summary>
        /// Same session listing as the per-database version but with no dbid filter, so it covers
        /// every database. A dbid of 0 is shown as a NULL dbname.
        /// </summary>
        public static string CurrentlyConnectedDevices = @"select distinct loginame, hostname, program_name 
		,dbname = case
					when S.dbid = 0 then null
					when S.dbid <> 0 then db_name(S.dbid)
				end
		from  master.dbo.sysprocesses S
		CROSS APPLY SYS.DM_EXEC_SQL_TEXT(S.SQL_HANDLE)AS A 
		where program_name not like '%SQL Server Management Studio%' 		
	 order by loginame,hostname ";
        /// <summary>
        /// Per-database copy of CurrentlyConnectedDevices, filtered by the S.dbid that replaces
        /// {DATABASEID}.
        /// </summary>
        public static string DatabaseCurrentlyConnectedDevices = @"select distinct loginame, hostname, program_name 
		,dbname = case
					when S.dbid = 0 then null
					when S.dbid <> 0 then db_name(S.dbid)
				end
		from  master.dbo.sysprocesses S
		CROSS APPLY SYS.DM_EXEC_SQL_TEXT(S.SQL_HANDLE)AS A 
		where program_name not like '%SQL Server Management Studio%' 
		and S.dbid = {DATABASEID}
	 order by loginame,hostname ";
        /// <summary>
        /// Returns one row per job and schedule; the inner joins drop jobs that have no schedule.
        /// Weekly schedules decode freq_interval as day bits: 42 = 2+8+32 gives 'Mon Wed Fri '.
        /// Relative monthly schedules pair a week code (1,2,4,8,16) with a day code (1–10). With
        /// freq_subday_type 1, Active_Start_Time HHMMSS is zero-padded to six digits and colons are
        /// inserted at positions 3 and 6, so 93000 becomes '093000', then '09:3000', then
        /// '09:30:00'. Codes not listed show '??'. ORDER BY uses the output aliases.
        /// </summary>
        public static string SQLAgentJobs = @"Select
j.name [Job Name],
c.name [Category],
--js.step_name [Step Name],
case when (j.enabled = 1) then 'YES' else 'NO' end as Enabled,
j.description [Job Description],
j.originating_server_id [Originating Server],
sc.name [Schedule Name],
case when (sc.enabled = 1) then 'YES' else 'NO' end as [Schedule Enabled],
--js.command [Command],
--js.database_name [Database Name],
sc.active_start_date [Schedule Start Date],
sc.active_start_time [Schedule Start Time],
CASE(sc.freq_type)
						  WHEN 1  THEN 'Once'
						  WHEN 4  THEN 'Daily'
						  WHEN 8  THEN (case when (sc.freq_recurrence_factor > 1) then  'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Weeks'  else 'Weekly'  end)
						  WHEN 16 THEN (case when (sc.freq_recurrence_factor > 1) then  'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Months' else 'Monthly' end)
						  WHEN 32 THEN 'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Months' -- RELATIVE
						  WHEN 64 THEN 'SQL Startup'
						  WHEN 128 THEN 'SQL Idle'
						  ELSE '??'
						END as [Frequency],
CASE
						 WHEN (freq_type = 1)                       then 'One time only'
						 WHEN (freq_type = 4 and freq_interval = 1) then 'Every Day'
						 WHEN (freq_type = 4 and freq_interval > 1) then 'Every ' + convert(varchar(10),freq_interval) + ' Days'
						 WHEN (freq_type = 8) then (select 'Weekly Schedule' = D1+ D2+D3+D4+D5+D6+D7 
													   from (select sj.schedule_id,
																	 freq_interval, 
																	 'D1' = CASE WHEN (freq_interval & 1  <> 0) then 'Sun ' ELSE '' END,
																	 'D2' = CASE WHEN (freq_interval & 2  <> 0) then 'Mon '  ELSE '' END,
																	 'D3' = CASE WHEN (freq_interval & 4  <> 0) then 'Tue '  ELSE '' END,
																	 'D4' = CASE WHEN (freq_interval & 8  <> 0) then 'Wed '  ELSE '' END,
																	'D5' = CASE WHEN (freq_interval & 16 <> 0) then 'Thu '  ELSE '' END,
																	 'D6' = CASE WHEN (freq_interval & 32 <> 0) then 'Fri '  ELSE '' END,
																	 'D7' = CASE WHEN (freq_interval & 64 <> 0) then 'Sat '  ELSE '' END
																 from msdb..sysjobschedules sj
																where freq_type = 8
																   ) as F
															   where schedule_id = sc.schedule_id
															)
						 WHEN (freq_type = 16) then 'Day ' + convert(varchar(2),freq_interval) 
						 WHEN (freq_type = 32) then (select freq_rel + WDAY 
														from (select sj.schedule_id,
																 'freq_rel' = CASE(freq_relative_interval)
																	  WHEN 1 then 'First'
																	  WHEN 2 then 'Second'
																	  WHEN 4 then 'Third'
																	  WHEN 8 then 'Fourth'
																	  WHEN 16 then 'Last'
																	  ELSE '??'
																	  END,
																 'WDAY'     = CASE (freq_interval)
																	  WHEN 1 then ' Sun'
																	  WHEN 2 then ' Mon'
																	  WHEN 3 then ' Tue'
																	  WHEN 4 then ' Wed'
																	  WHEN 5 then ' Thu'
																	  WHEN 6 then ' Fri'
																	  WHEN 7 then ' Sat'
																	  WHEN 8 then ' Day'
																	  WHEN 9 then ' Weekday'
																	  WHEN 10 then ' Weekend'
																	  ELSE '??'
																	  END
															   from msdb..sysschedules sj
															   where sj.freq_type = 32
																 ) as WS 
															   where WS.schedule_id =sc.schedule_id
															   ) 
					   END as [Interval],
CASE (freq_subday_type)
						WHEN 1 then   left(stuff((stuff((replicate('0', 6 - len(Active_Start_Time)))+ convert(varchar(6),Active_Start_Time),3,0,':')),6,0,':'),8)
						WHEN 2 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' seconds'
						WHEN 4 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' minutes'
						WHEN 8 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' hours'
						ELSE '??'
					  END as [Time],
sc.active_end_date [Schedule End Date],
sc.active_end_time [Schedule End Time],
j.date_created [Job Date Created],
j.date_modified [Job Date modified]--,
--isnull(js.output_file_name,'') [Output File],
--js.step_id
from msdb.dbo.sysjobs j
join msdb.dbo.syscategories c on c.category_id = j.category_id
join msdb.dbo.sysjobschedules sjc on sjc.job_id = j.job_id
join msdb.dbo.sysschedules sc on sc.schedule_id = sjc.schedule_id
--join msdb.dbo.sysjobsteps js on js.job_id = j.job_id

order by frequency,interval,time,j.name--,js.step_id
";
        /// <summary>
        /// Same schedule decoding as SQLAgentJobs, plus a join to sysjobsteps. That join adds step
        /// name, command, database and output file, so a result has one row per job, schedule and
        /// step, ordered finally by step_id. The inner join drops jobs that have no steps.
        /// </summary>
        public static string SQLAgentJobDetails = @"

/*Show Job Schedules and Frequency.
Script is used to audit database Jobs on SQL Server 2000
 Use 1 for enabled, 0 for disabled, 2 for all, null for all
Created by Morgan Hale on Thursday, August 28,2008

*/

		Select
		j.name [Job Name],
		c.name [Category],
		js.step_name [Step Name],
		case when (j.enabled = 1) then 'YES' else 'NO' end as Enabled,
		j.description [Job Description],
		j.originating_server_id [Originating Server],
		sc.name [Schedule Name],
		case when (sc.enabled = 1) then 'YES' else 'NO' end as [Schedule Enabled],
		js.command [Command],
		js.database_name [Database Name],
		sc.active_start_date [Schedule Start Date],
		sc.active_start_time [Schedule Start Time],
		CASE(sc.freq_type)
								  WHEN 1  THEN 'Once'
								  WHEN 4  THEN 'Daily'
								  WHEN 8  THEN (case when (sc.freq_recurrence_factor > 1) then  'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Weeks'  else 'Weekly'  end)
								  WHEN 16 THEN (case when (sc.freq_recurrence_factor > 1) then  'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Months' else 'Monthly' end)
								  WHEN 32 THEN 'Every ' + convert(varchar(3),sc.freq_recurrence_factor) + ' Months' -- RELATIVE
								  WHEN 64 THEN 'SQL Startup'
								  WHEN 128 THEN 'SQL Idle'
								  ELSE '??'
								END as [Frequency],
		CASE
								 WHEN (freq_type = 1)                       then 'One time only'
								 WHEN (freq_type = 4 and freq_interval = 1) then 'Every Day'
								 WHEN (freq_type = 4 and freq_interval > 1) then 'Every ' + convert(varchar(10),freq_interval) + ' Days'
								 WHEN (freq_type = 8) then (select 'Weekly Schedule' = D1+ D2+D3+D4+D5+D6+D7 
															   from (select sj.schedule_id,
																			 freq_interval, 
																			 'D1' = CASE WHEN (freq_interval & 1  <> 0) then 'Sun ' ELSE '' END,
																			 'D2' = CASE WHEN (freq_interval & 2  <> 0) then 'Mon '  ELSE '' END,
																			 'D3' = CASE WHEN (freq_interval & 4  <> 0) then 'Tue '  ELSE '' END,
																			 'D4' = CASE WHEN (freq_interval & 8  <> 0) then 'Wed '  ELSE '' END,
																			'D5' = CASE WHEN (freq_interval & 16 <> 0) then 'Thu '  ELSE '' END,
																			 'D6' = CASE WHEN (freq_interval & 32 <> 0) then 'Fri '  ELSE '' END,
																			 'D7' = CASE WHEN (freq_interval & 64 <> 0) then 'Sat '  ELSE '' END
																		from msdb..sysjobschedules sj
																		where freq_type = 8
																	   ) as F
																   where schedule_id = sc.schedule_id
																)
								 WHEN (freq_type = 16) then 'Day ' + convert(varchar(2),freq_interval) 
								 WHEN (freq_type = 32) then (select freq_rel + WDAY 
																from (select sj.schedule_id,
																		 'freq_rel' = CASE(freq_relative_interval)
																			  WHEN 1 then 'First'
																			  WHEN 2 then 'Second'
																			  WHEN 4 then 'Third'
																			  WHEN 8 then 'Fourth'
																			  WHEN 16 then 'Last'
																			  ELSE '??'
																			  END,
																		 'WDAY'     = CASE (freq_interval)
																			  WHEN 1 then ' Sun'
																			  WHEN 2 then ' Mon'
																			  WHEN 3 then ' Tue'
																			  WHEN 4 then ' Wed'
																			  WHEN 5 then ' Thu'
																			  WHEN 6 then ' Fri'
																			  WHEN 7 then ' Sat'
																			  WHEN 8 then ' Day'
																			  WHEN 9 then ' Weekday'
																			  WHEN 10 then ' Weekend'
																			  ELSE '??'
																			  END
																	from msdb..sysschedules sj
																		where sj.freq_type = 32
																	 ) as WS 
																   where WS.schedule_id =sc.schedule_id
																   ) 
							   END as [Interval],
		CASE (freq_subday_type)
								WHEN 1 then   left(stuff((stuff((replicate('0', 6 - len(Active_Start_Time)))+ convert(varchar(6),Active_Start_Time),3,0,':')),6,0,':'),8)
								WHEN 2 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' seconds'
								WHEN 4 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' minutes'
								WHEN 8 then 'Every ' + convert(varchar(10),freq_subday_interval) + ' hours'
								ELSE '??'
							  END as [Time],
		sc.active_end_date [Schedule End Date],
		sc.active_end_time [Schedule End Time],
		j.date_created [Job Date Created],
		j.date_modified [Job Date modified],
		isnull(js.output_file_name,'') [Output File],
		js.step_id
		from msdb.dbo.sysjobs j
		join msdb.dbo.syscategories c on c.category_id = j.category_id
		join msdb.dbo.sysjobschedules sjc on sjc.job_id = j.job_id
		join msdb.dbo.sysschedules sc on sc.schedule_id = sjc.schedule_id
		join msdb.dbo.sysjobsteps js on js.job_id = j.job_id

		order by frequency,interval,time,j.name,js.step_id



";
        /// <summary>
        /// Runs the msdb Agent-properties procedure, so that procedure alone decides the columns
        /// and the number of rows.
        /// </summary>
        public static string SQLAgentProperties = @"EXEC msdb.dbo.sp_get_sqlagent_properties";
        /// <summary>
        /// Lists Agent operators with email and enabled flag. An empty table returns a one-row
        /// message with the column name [SYSOPERATORS].
        /// </summary>
        public static string SQLAgentOperators = @"IF((Select COUNT(*) from msdb.dbo.sysoperators) > 0)
			BEGIN
				Select Name, Email_Address, Enabled from msdb.dbo.sysoperators
			END
			ELSE
			BEGIN
				SELECT 'No Operators Configured for the SQL Agent' [SYSOPERATORS]
			END";
        /// <summary>
        /// Lists Agent alerts. When none exist it returns a one-row message column instead, so the
        /// result shape depends on whether the table has rows.
        /// </summary>
        public static string SQLAgentAlerts = @"IF((SELECT COUNT(*) FROM msdb.dbo.sysalerts) >0)
			BEGIN
				SELECT Name, event_source, message_id, Severity, notification_message, enabled  FROM msdb.dbo.sysalerts
			END
			ELSE
			BEGIN
				SELECT 'No Alerts Configured for SQL Server Instance' [SQL Server Alerts]
			END";
        /// <summary>
        /// Reads the runtime audit-status DMV, so only audits the server currently reports appear
        /// there.
        /// </summary>
        public static string SQLServerAudits = @"SELECT name AS 'Audit Name', 
			status_desc AS 'Audit Status', 
			audit_file_path AS 'Current Audit File' 
			FROM sys.dm_server_audit_status ";
        /// <summary>
        /// Keeps only audits whose is_state_enabled is 1, and returns one row per action listed in
        /// each of their server audit specifications.
        /// </summary>
        public static string SQLServerAuditSpecs = @"SELECT a.name AS 'AuditName', 
			s.name AS 'SpecName', 
			d.audit_action_name AS 'ActionName', 
			d.audited_result AS 'Result' 
			FROM sys.server_audit_specifications s 
			JOIN sys.server_audits a ON s.audit_guid = a.audit_guid 
			JOIN sys.server_audit_specification_details d ON s.server_specification_id = d.server_specification_id 
			WHERE a.is_state_enabled = 1 ";
        /// <summary>
        /// Lists each sys.servers entry with its linked-login remote_name. The left joins keep
        /// servers that have no linked logins, and a server with several login mappings appears
        /// once per mapping.
        /// </summary>
        public static string LinkedServers = @"SELECT A.server_id, A.name, A.product, A.provider, A.data_source, A.is_linked,B.remote_name,
			a.connect_timeout, a.query_timeout, a.is_remote_login_enabled, a.is_rpc_out_enabled, a.is_data_access_enabled,
			a.uses_remote_collation, a.collation_name
			FROM sys.servers A
			LEFT OUTER JOIN sys.linked_logins B on A.server_id = B.server_id
			LEFT OUTER JOIN sys.server_principals C ON C.principal_id = B.local_principal_id";
        /// <summary>
        /// DISTINCT folds connections that share transport, client address and port, and server
        /// address and port into one row.
        /// </summary>
        public static string CurrentConnections = @"SELECT DISTINCT net_transport, client_net_address, client_tcp_port, local_net_address, local_tcp_port  
			FROM sys.dm_exec_connections";
        /// <summary>
        /// Matches each connection to its sysprocesses row through session_id = spid. dbname is
        /// NULL when dbid is 0.
        /// </summary>
        public static string GetAllConnections = @"SELECT 
					DISTINCT A.net_transport, A.client_net_address, A.client_tcp_port, A.local_net_address, A.local_tcp_port,  
					B.loginame, B.hostname, B.program_name as Programs, 
					dbname = case
									when B.dbid = 0 then null
									when B.dbid <> 0 then db_name(B.dbid)
								end
				FROM sys.dm_exec_connections A
				LEFT JOIN master.dbo.sysprocesses B ON B.spid = A.session_id 
				CROSS APPLY SYS.DM_EXEC_SQL_TEXT(B.SQL_HANDLE)AS S  ";
        /// <summary>
        /// Returns one row per host, login and dbid. The programs column joins distinct program
        /// names with commas through FOR XML PATH(''), and STUFF drops the leading comma, so
        /// ',App1,App2' becomes 'App1,App2'. The subquery matches on host and dbid only, so it also
        /// lists programs from other logins on the same host and database.
        /// </summary>
        public static string GetConnections = @"

				select
				   distinct loginame, hostname, 
					stuff((
						select  DISTINCT ',' + B.program_name
						from  master.dbo.sysprocesses B			
						Where B.hostname = S.hostname
						And B.dbid = S.dbid
						And program_name not like '%SQL Server Management Studio%'
						for xml path('')
					),1,1,'') as programs
					,dbname = case
									when S.dbid = 0 then null
									when S.dbid <> 0 then db_name(S.dbid)
								end
				from  master.dbo.sysprocesses S
				CROSS APPLY SYS.DM_EXEC_SQL_TEXT(S.SQL_HANDLE)AS C 
				where program_name not like '%SQL Server Management Studio%' 
				group by hostname, loginame,S.dbid  ";
        /// <summary>
        /// Returns the distinct, sorted host names of sessions whose program name does not contain
        /// the Management Studio text.
        /// </summary>
        public static string GetMinDataConnections = @"select distinct hostname				 
				from  master.dbo.sysprocesses S
				CROSS APPLY SYS.DM_EXEC_SQL_TEXT(S.SQL_HANDLE)AS A 
				where program_name not like '%SQL Server Management Studio%' 	 
				order by hostname 				
				";
        /// <summary>
        /// Turns each connection into tab-separated 'Label:' text columns, and the hostname column
        /// also carries the client IP in parentheses. The ports are cast to varchar first, because
        /// adding an int to text would make SQL Server try to turn the text into a number. With
        /// default settings, any NULL part, including dbid 0 or a connection with no matching
        /// sysprocesses row, makes the whole column NULL.
        /// </summary>
        public static string ListDataConnections = @"
			SELECT 
					DISTINCT 'HOSTNAME:	' + B.hostname + '(IP ADDRESS: ' + A.client_net_address + ')' [hostname], 
					'Protocol:	' + A.net_transport [Protocol], 
					'Client IP:	' + A.client_net_address [ClientIP], 
					'Client Port:	' + CAST(A.client_tcp_port as varchar(32)) [ClientPort], 
					'Server IP:	' + A.local_net_address [ServerIP], 
					'Server Port:	' + CAST(A.local_tcp_port as varchar(32)) [ServerPort],  
					'Login Name:	' + B.loginame [LoginName],					
					'Application:	' + B.program_name as [Application], 
					dbname = 'Database Name:	' + case
									when B.dbid = 0 then null
									when B.dbid <> 0 then db_name(B.dbid)
								end
				FROM sys.dm_exec_connections A
				LEFT JOIN master.dbo.sysprocesses B ON B.spid = A.session_id 
				CROSS APPLY SYS.DM_EXEC_SQL_TEXT(B.SQL_HANDLE)AS S";
        /// <summary>
        /// Returns one row per SQL Server-related service from sys.dm_server_services, with its
        /// status, service account and executable path.
        /// </summary>
        public static string SQLServices = @"Select servicename, status_desc, service_account, filename 
			from sys.dm_server_services";
        /// <summary>
        /// Each value is cast to varchar(400), which cuts off longer text. The first two columns
        /// take SUBSTRING from position 1 for LEN characters, which keeps the whole right-trimmed
        /// text. value_data starts at 0, so it keeps one character fewer: 'abcd' becomes 'abc'.
        /// </summary>
        public static string SQLRegistrySettings = @"
			SELECT SUBSTRING(RTRIM(cast(registry_key as varchar(400))), 1, LEN(RTRIM(cast(registry_key as varchar(400))))) as registry_key,
			SUBSTRING(RTRIM(cast(value_name as varchar(400))), 1, LEN(RTRIM(cast(value_name as varchar(400))))) as value_name, 
			SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) as value_data
			FROM sys.dm_server_registry";
        /// <summary>
        /// Shows each option's configured value next to the value in use. The two differ until the
        /// change is applied with RECONFIGURE or, for non-dynamic options, a restart.
        /// </summary>
        public static string SQLConfigSettings = @"SELECT
				name, value [config_value], value_in_use [run_value], description,is_dynamic, is_advanced
				FROM sys.configurations ORDER BY NAME";
        /// <summary>
        /// PIVOT takes the DisplayName and Enabled values and groups on registry_key, giving one
        /// row per key. Rows without a display name, or with Enabled at 0, are dropped. The
        /// protocol name is cut to 38 characters, stripped of '/', right-trimmed and shortened by
        /// its final character through SUBSTRING from 0, like value_data in SQLRegistrySettings.
        /// </summary>
        public static string SQLProtocolsEnabled = @"SELECT SUBSTRING(RTRIM(REPLACE(cast(displayname as varchar(38)), '/', '')),0,LEN(RTRIM(REPLACE(cast(displayname as varchar(38)), '/', '')))) as Protocol, 'TRUE' as Enabled
FROM sys.dm_server_registry
PIVOT
(
MAX(value_data) FOR  value_name IN (DisplayName,Enabled) ) as Marks
Where displayname is not null
AND (Enabled is not null 
AND enabled <> 0)";
        /// <summary>
        /// {IPX} must be replaced to pick one SuperSocketNetLib\Tcp\IP&lt;suffix&gt; key, while '%'
        /// in the LIKE matches any instance folder. When a TcpDynamicPorts or TcpPort value is '0',
        /// the value is taken instead from the IPAll key. Every value_data loses its last character
        /// through SUBSTRING from 0, and rows are sorted by that text in descending order.
        /// </summary>
        public static string getIPx = @"SELECT 
			SUBSTRING(RTRIM(cast(value_name as varchar(400))), 1, LEN(RTRIM(cast(value_name as varchar(400))))) as value_name,
			CASE WHEN (value_name = 'TcpDynamicPorts' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpDynamicPorts')
				WHEN (value_name = 'TcpPort' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpPort')
				ELSE SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) END 
			 as value_data
			FROM sys.dm_server_registry
			WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IP{IPX}'  --IP
			ORDER by value_data DESC";
        /// <summary>
        /// Same query as getIPx, but aimed at the shared-memory (Sm) key and with no token to
        /// replace.
        /// </summary>
        public static string getShareMemory = @"SELECT 
			SUBSTRING(RTRIM(cast(value_name as varchar(400))), 1, LEN(RTRIM(cast(value_name as varchar(400))))) as value_name,
			CASE WHEN (value_name = 'TcpDynamicPorts' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpDynamicPorts')
				WHEN (value_name = 'TcpPort' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpPort')
				ELSE SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) END 
			 as value_data
			FROM sys.dm_server_registry
			WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Sm'  --Shared Memory
			ORDER by value_data DESC";
        /// <summary>
        /// Same query as getIPx, aimed at the named-pipes (Np) key.
        /// </summary>
        public static string getNamedPipes = @"SELECT 
			SUBSTRING(RTRIM(cast(value_name as varchar(400))), 1, LEN(RTRIM(cast(value_name as varchar(400))))) as value_name,
			CASE WHEN (value_name = 'TcpDynamicPorts' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpDynamicPorts')
				WHEN (value_name = 'TcpPort' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpPort')
				ELSE SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) END 
			 as value_data
			FROM sys.dm_server_registry
			WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Np'  --Named Pipes
			ORDER by value_data DESC";
        /// <summary>
        /// Same query as getIPx, aimed at the AdminConnection\Tcp key.
        /// </summary>
        public static string getAdminConnection = @"SELECT 
			SUBSTRING(RTRIM(cast(value_name as varchar(400))), 1, LEN(RTRIM(cast(value_name as varchar(400))))) as value_name,
			CASE WHEN (value_name = 'TcpDynamicPorts' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpDynamicPorts')
				WHEN (value_name = 'TcpPort' AND value_data = '0' ) 
				THEN (SELECT SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) FROM sys.dm_server_registry WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\Tcp\IPAll' AND value_name = 'TcpPort')
				ELSE SUBSTRING(RTRIM(cast(value_data as varchar(400))), 0, LEN(RTRIM(cast(value_data as varchar(400))))) END 
			 as value_data
			FROM sys.dm_server_registry
			WHERE registry_key LIKE 'HKLM\Software\Microsoft\Microsoft SQL Server\%\MSSQLServer\SuperSocketNetLib\AdminConnection\Tcp'  --Admin Connections
			ORDER by value_data DESC";
        public static string getSQLBuildVersion = @"SELECT SERVERPROPERTY('ProductVersion') as BuildVersion , LTRIM(RTRIM(REPLACE(SUBSTRING(@@VERSION,0,CHARINDEX('(',@@VERSION,0)),'Microsoft SQL Server',''))) as SQLVersion";
    }
}
