/*
 * Translates a SQL Server build-number string into a readable release name by matching it against
 * a fixed table of literal keys. The release name can be a service pack, cumulative update,
 * hotfix, security update, preview or RTM label. The whole table is one static method holding a
 * single string switch. The class therefore keeps no state and needs no setup or call order, and
 * each call reads only its argument. A matching key returns the text written against it, and any
 * other input, including null, gets a message that repeats the input and asks for the table to be
 * extended. Both outcomes come back as ordinary non-null strings, so a caller that must tell a hit
 * from a miss has to inspect the returned text.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace MELROLIX.Core.db.mssql
{
	/// <summary>
	/// Holds no fields and no instance members, and its one method is static, so no instance is
	/// needed to look up a name. Extending the table means adding case labels and nothing else.
	/// </summary>
	public class versions
	{
		/// <summary>
		/// Returns the corrent Version Name with the Version Nubmer
		/// </summary>
		public static string getVersionName(string versionNumber)
		{
			// A C# switch on a string compares by exact ordinal equality, so matching is
			// case-sensitive and character-for-character. '12.00.2000' hits its entry, but
			// '12.0.2000', '12.00.2000.0' and the same text with a leading or trailing space all
			// fall to default. There is no range, prefix or numeric logic, so a build that lies
			// between two listed keys is not reported as the nearest earlier release; it also ends
			// in default. Every branch returns either a literal or a concatenation, so the method
			// never returns null. The compiler rejects two identical case labels, so each key can
			// appear only once. The order of the labels has no effect on which text is returned.
			switch (versionNumber)
			{

				// The keys in this first group carry four dot-separated parts, for example
				// '13.00.2186.6', while most keys further down carry three. An input must have the
				// same number of parts as the key it is meant to hit, so '13.00.2186' without its
				// fourth part is a miss and returns the default message.
				case "13.00.2186.6":
					return "3194717 MS16-136: Description of the security update for SQL Server 2016 CU: November 8, 2016";
				// The two keys here and below differ only in their third and fourth parts, and
				// their texts differ only in the leading number. Each key still returns its own
				// literal, so a caller comparing results sees two distinct strings.
				case "13.00.2170.0":
					return "3199171 On-demand hotfix update package for SQL Server 2016 CU2";
				case "13.00.2169.0":
					return "3195813 On-demand hotfix update package for SQL Server 2016 CU2";
				case "13.00.2164.0":
					return "3182270 Cumulative update 2 (CU2) for SQL Server 2016";
				case "13.00.2149.0":
					return "3164674 Cumulative update 1 (CU1) for SQL Server 2016";
				case "13.00.1722.0":
					return "3194716 MS16-136: Description of the security update for SQL Server 2016 GDR: November 8, 2016";
				case "13.00.1711.0":
					return "3179258 Processing a partition causes data loss on other partitions after the database is restored in SQL Server 2016 (1200)";
				case "13.00.1708.0":
					return "3164398 Critical update for SQL Server 2016 MSVCRT prerequisites";
				// A plain release label with no update number is returned just as written. For
				// example, getVersionName("13.00.1601.5") compares equal to this label and ends
				// the method with "Microsoft SQL Server 2016 RTM"; no later label is consulted.
				case "13.00.1601.5":
					return "Microsoft SQL Server 2016 RTM";
				case "13.00.1400.361":
					return "Microsoft SQL Server 2016 Release Candidate 3 (RC3)";
				case "13.00.1300.275":
					return "Microsoft SQL Server 2016 Release Candidate 2 (RC2)";
				case "13.00.1200.242":
					return "Microsoft SQL Server 2016 Release Candidate 1 (RC1)";
				case "13.00.1100.288":
					return "Microsoft SQL Server 2016 Release Candidate 0 (RC0)";
				case "13.00.1000.281":
					return "Microsoft SQL Server 2016 Community Technology Preview 3.3 (CTP3.3)";
				// The preview keys have shorter third parts, such as 900, 800 or 200, but they are
				// still compared as whole strings. Their place after the four-digit builds is only
				// reading order, not a numeric sort that the switch performs.
				case "13.00.900.73":
					return "Microsoft SQL Server 2016 Community Technology Preview 3.2 (CTP3.2)";
				case "13.00.800.11":
					return "Microsoft SQL Server 2016 Community Technology Preview 3.1 (CTP3.1)";
				case "13.00.700.139":
					return "Microsoft SQL Server 2016 Community Technology Preview 3.0 (CTP3.0)";
				case "13.00.600.65":
					return "Microsoft SQL Server 2016 Community Technology Preview 2.4 (CTP2.4)";
				case "13.00.500.53":
					return "Microsoft SQL Server 2016 Community Technology Preview 2.3 (CTP2.3)";
				case "13.00.407.1":
					return "Microsoft SQL Server 2016 Community Technology Preview 2.2 (CTP2.2)";
				// This key and the 407 key above return texts that differ only by a bracketed
				// suffix. The exact build passed in therefore decides whether the caller gets the
				// marked or the unmarked name.
				case "13.00.400.91":
					return "Microsoft SQL Server 2016 Community Technology Preview 2.2 (CTP2.2) [withdrawn]";
				case "13.00.300.44":
					return "Microsoft SQL Server 2016 Community Technology Preview 2.1 (CTP2.1)";
				case "13.00.200.172":
					return "Microsoft SQL Server 2016 Community Technology Preview 2 (CTP2)";
				// From this key on, the 12.00 entries drop the fourth part. A four-part input such
				// as '12.00.5532.0' therefore misses, and the caller has to pass the three-part
				// form to hit this entry.
				case "12.00.5532":
					return "3194718 MS16-136: Description of the security update for SQL Server 2014 Service Pack 2 CU: November 8, 2016";
				case "12.00.5522":
					return "3188778 Cumulative update package 2 (CU2) for SQL Server 2014 Service Pack 2";
				case "12.00.5511":
					return "3178925 Cumulative update package 1 (CU1) for SQL Server 2014 Service Pack 2";
				case "12.00.5203":
					return "3194714 MS16-136: Description of the security update for SQL Server 2014 Service Pack 2 GDR: November 8, 2016";
				case "12.00.5000":
					return "SQL Server 2014 Service Pack 2 (SP2)";
				case "12.00.4487":
					return "3194722 MS16-136: Description of the security update for SQL Server 2014 Service Pack 1 CU: November 8, 2016";
				case "12.00.4474":
					return "3186964 Cumulative update package 9 (CU9) for SQL Server 2014 Service Pack 1";
				case "12.00.4468":
					return "3174038 Cumulative update package 8 (CU8) for SQL Server 2014 Service Pack 1";
				case "12.00.4463":
					return "3174370 A memory leak occurs when you use Azure Storage in SQL Server 2014";
				case "12.00.4459":
					return "3162659 Cumulative update package 7 (CU7) for SQL Server 2014 Service Pack 1";
				// This key and the next one both name the same update package number, and their
				// texts differ only in a leading upper-case word. The method attaches no meaning
				// to that word, so a caller that wants to act on it must look for it in the
				// returned text.
				case "12.00.4457":
					return "3167392 REFRESHED Cumulative update package 6 (CU6) for SQL Server 2014 Service Pack 1";
				case "12.00.4449":
					return "3144524 DEPRECATED Cumulative update package 6 (CU6) for SQL Server 2014 Service Pack 1";
				case "12.00.4439":
					return "3130926 Cumulative update package 5 (CU5) for SQL Server 2014 Service Pack 1";
				case "12.00.4437":
					return "3130999 On-demand hotfix update package for SQL Server 2014 Service Pack 1 Cumulative Update 4";
				case "12.00.4436":
					return "3106660 Cumulative update package 4 (CU4) for SQL Server 2014 Service Pack 1";
				case "12.00.4433":
					return "3119148 FIX: Error 3203 and a SQL Server 2014 backup job can't restart when a network failure occurs";
				case "12.00.4432":
					return "3097972 FIX: Error when your stored procedure calls another stored procedure on linked server in SQL Server 2014";
				// This key sits among the 44xx builds even though its number is lower. Because a
				// switch matches by equality, that placement changes nothing, and a new entry can
				// be inserted anywhere without affecting the existing ones.
				case "12.00.4232":
					return "3194720 MS16-136: Description of the security update for SQL Server 2014 Service Pack 1 GDR: November 8, 2016";
				case "12.00.4427":
					return "3094221 Cumulative update package 3 (CU3) for SQL Server 2014 Service Pack 1";
				case "12.00.4422":
					return "3075950 Cumulative update package 2 (CU2) for SQL Server 2014 Service Pack 1";
				case "12.00.4419":
					return "An on-demand hotfix update package is available for SQL Server 2014 SP1";
				case "12.00.4416":
					return "3067839 Cumulative update package 1 (CU1) for SQL Server 2014 Service Pack 1";
				case "12.00.4219":
					return "TLS 1.2 support for SQL Server 2014 SP1";
				case "12.00.4213":
					return "MS15-058: Description of the nonsecurity update for SQL Server 2014 Service Pack 1 GDR: July 14, 2015";
				case "12.00.4100":
					return "SQL Server 2014 Service Pack 1 (SP1)";
				// Texts marked "[withdrawn]" are returned like any other result, and the method
				// has no separate flag or return path for them. A caller that wants to warn about
				// such a build has to search the text for that marker.
				case "12.00.4050":
					return "SQL Server 2014 Service Pack 1 (SP1) [withdrawn]";
				case "12.00.2569":
					return "3158271 Cumulative update package 14 (CU14) for SQL Server 2014";
				case "12.00.2568":
					return "3144517 Cumulative update package 13 (CU13) for SQL Server 2014";
				case "12.00.2564":
					return "3130923 Cumulative update package 12 (CU12) for SQL Server 2014";
				case "12.00.2560":
					return "3106659 Cumulative update package 11 (CU11) for SQL Server 2014";
				case "12.00.2556":
					return "3094220 Cumulative update package 10 (CU10) for SQL Server 2014";
				case "12.00.2553":
					return "3075949 Cumulative update package 9 (CU9) for SQL Server 2014";
				case "12.00.2548":
					return "MS15-058: Description of the security update for SQL Server 2014 QFE: July 14, 2015";
				case "12.00.2546":
					return "3067836 Cumulative update package 8 (CU8) for SQL Server 2014";
				case "12.00.2506":
					return "3063054 Update enables Premium Storage support for Data files on Azure Storage and resolves backup failures";
				case "12.00.2505":
					return "3052167 FIX: Error 1205 when you execute parallel query that contains outer join operators in SQL Server 2014";
				case "12.00.2504":
					return "2999809 FIX: Poor performance when a query contains table joins in SQL Server 2014";
				case "12.00.2495":
					return "3046038 Cumulative update package 7 (CU7) for SQL Server 2014";
				case "12.00.2488":
					return "3048751 FIX: Deadlock cannot be resolved automatically when you run a SELECT query that can result in a parallel batch-mode scan";
				case "12.00.2485":
					return "3043788 An on-demand hotfix update package is available for SQL Server 2014";
				case "12.00.2480":
					return "3031047 Cumulative update package 6 (CU6) for SQL Server 2014";
				case "12.00.2474":
					return "3034679 FIX: AlwaysOn availability groups are reported as NOT SYNCHRONIZING";
				case "12.00.2472":
					return "3032087 FIX: Cannot show requested dialog after you connect to the latest SQL Database Update V12 (preview) with SQL Server 2014";
				case "12.00.2464":
					return "3024815 Large query compilation waits on RESOURCE_SEMAPHORE_QUERY_COMPILE in SQL Server 2014";
				case "12.00.2456":
					return "3011055 Cumulative update package 5 (CU5) for SQL Server 2014";
				// This literal contains escaped double quotes, so the returned string holds real
				// quote characters. Output that wraps the result in quotes of its own, such as CSV
				// or hand-built JSON, must escape them.
				case "12.00.2436":
					return "3014867 FIX: \"Remote hardening failure\" exception cannot be caught and a potential data loss when you use SQL Server 2014";
				case "12.00.2430":
					return "2999197 Cumulative update package 4 (CU4) for SQL Server 2014";
				case "12.00.2423":
					return "3007050 FIX: RTDATA_LIST waits when you run natively stored procedures that encounter expected failures in SQL Server 2014";
				case "12.00.2405":
					return "2999809 FIX: Poor performance when a query contains table joins in SQL Server 2014";
				case "12.00.2402":
					return "2984923 Cumulative update package 3 (CU3) for SQL Server 2014";
				case "12.00.2381":
					return "2977316 MS14-044: Description of the security update for SQL Server 2014 (QFE)";
				case "12.00.2370":
					return "2967546 Cumulative update package 2 (CU2) for SQL Server 2014";
				case "12.00.2342":
					return "2931693 Cumulative update package 1 (CU1) for SQL Server 2014";
				case "12.00.2271":
					return "TLS 1.2 support for SQL Server 2014 RTM";
				case "12.00.2269":
					return "3045324 MS15-058: Description of the security update for SQL Server 2014 GDR: July 14, 2015";
				case "12.00.2254":
					return "2977315 MS14-044: Description of the security update for SQL Server 2014 (GDR)";
				// Worked trace: getVersionName("12.00.2000") matches this label and returns "SQL
				// Server 2014 RTM". getVersionName("12.00.2001") matches nothing, because no key
				// holds that text, and ends in default with that number echoed back.
				case "12.00.2000":
					return "SQL Server 2014 RTM";
				case "12.00.1524":
					return "Microsoft SQL Server 2014 Community Technology Preview 2 (CTP2)";
				case "11.00.9120":
					return "Microsoft SQL Server 2014 Community Technology Preview 1 (CTP1)";
				// The 11.00 keys, like the 12.00 ones, use a zero-padded two-digit second part. An
				// input of '11.0.6020' therefore misses the '11.00.6020' entry even though the
				// numbers are equal.
				case "11.00.6567":
					return "3194724 MS16-136: Description of the security update for SQL Server 2012 Service Pack 3 CU: November 8, 2016";
				case "11.00.6544":
					return "3180915 Cumulative update package 5 (CU5) for SQL Server 2012 Service Pack 3";
				case "11.00.6540":
					return "3165264 Cumulative update package 4 (CU4) for SQL Server 2012 Service Pack 3";
				case "11.00.6537":
					return "3152635 Cumulative update package 3 (CU3) for SQL Server 2012 Service Pack 3";
				case "11.00.6523":
					return "3137746 Cumulative update package 2 (CU2) for SQL Server 2012 Service Pack 3";
				case "11.00.6518":
					return "3123299 Cumulative update package 1 (CU1) for SQL Server 2012 Service Pack 3";
				case "11.00.6248":
					return "3194721 MS16-136: Description of the security update for SQL Server 2012 Service Pack 3 GDR: November 8, 2016";
				case "11.00.6216":
					return "TLS 1.2 support for SQL Server 2012 SP3 GDR";
				case "11.00.6020":
					return "SQL Server 2012 Service Pack 3 (SP3)";
				case "11.00.5676":
					return "3194725 MS16-136: Description of the security update for SQL Server 2012 Service Pack 2 CU: November 8, 2016";
				case "11.00.5657":
					return "3180914 Cumulative update package 14 (CU14) for SQL Server 2012 Service Pack 2";
				case "11.00.5655":
					return "3165266 Cumulative update package 13 (CU13) for SQL Server 2012 Service Pack 2";
				case "11.00.5649":
					return "3152637 Cumulative update package 12 (CU12) for SQL Server 2012 Service Pack 2";
				case "11.00.5646":
					return "3137745 Cumulative update package 11 (CU11) for SQL Server 2012 Service Pack 2";
				case "11.00.5644":
					return "3120313 Cumulative update package 10 (CU10) for SQL Server 2012 Service Pack 2";
				case "11.00.5641":
					return "3098512 Cumulative update package 9 (CU9) for SQL Server 2012 Service Pack 2";
				case "11.00.5636":
					return "3097636 FIX: Performance decrease when application with connection pooling frequently connects or disconnects in SQL Server";
				case "11.00.5634":
					return "3082561 Cumulative update package 8 (CU8) for SQL Server 2012 Service Pack 2";
				case "11.00.5629":
					return "3087872 FIX: Access violations when you use the FileTable feature in SQL Server 2012";
				case "11.00.5623":
					return "3072100 Cumulative update package 7 (CU7) for SQL Server 2012 Service Pack 2";
				case "11.00.5613":
					return "3045319 MS15-058: Description of the security update for SQL Server 2012 Service Pack 2 QFE: July 14, 2015";
				case "11.00.5592":
					return "3052468 Cumulative update package 6 (CU6) for SQL Server 2012 Service Pack 2";
				case "11.00.5582":
					return "3037255 Cumulative update package 5 (CU5) for SQL Server 2012 Service Pack 2";
				case "11.00.5571":
					return "3034679 FIX: AlwaysOn availability groups are reported as NOT SYNCHRONIZING";
				case "11.00.5569":
					return "3007556 Cumulative update package 4 (CU4) for SQL Server 2012 Service Pack 2";
				case "11.00.5556":
					return "3002049 Cumulative update package 3 (CU3) for SQL Server 2012 Service Pack 2";
				case "11.00.5548":
					return "2983175 Cumulative update package 2 (CU2) for SQL Server 2012 Service Pack 2";
				case "11.00.5532":
					return "2976982 Cumulative update package 1 (CU1) for SQL Server 2012 Service Pack 2";
				case "11.00.5522":
					return "2969896 FIX: Data loss in clustered index occurs when you run online build index in SQL Server 2012 (Hotfix for SQL2012 SP2)";
				case "11.00.5388":
					return "3194719 MS16-136: Description of the security update for SQL Server 2012 Service Pack 2 GDR: November 8, 2016";
				case "11.00.5352":
					return "3135244 TLS 1.2 support for SQL Server 2012 SP2 GDR";
				case "11.00.5343":
					return "3045321 MS15-058: Description of the security update for SQL Server 2012 Service Pack 2 GDR: July 14, 2015";
				case "11.00.5058":
					return "SQL Server 2012 Service Pack 2 (SP2)";
				case "11.00.3513":
					return "3045317 MS15-058: Description of the security update for SQL Server 2012 SP1 QFE: July 14, 2015";
				case "11.00.3492":
					return "3052476 Cumulative update package 16 (CU16) for SQL Server 2012 Service Pack 1";
				case "11.00.3487":
					return "3038001 Cumulative update package 15 (CU15) for SQL Server 2012 Service Pack 1";
				case "11.00.3486":
					return "3023636 Cumulative update package 14 (CU14) for SQL Server 2012 Service Pack 1";
				case "11.00.3460":
					return "2977325 MS14-044: Description of the security update for SQL Server 2012 Service Pack 1 (QFE)";
				case "11.00.3482":
					return "3002044 Cumulative update package 13 (CU13) for SQL Server 2012 Service Pack 1";
				case "11.00.3470":
					return "2991533 Cumulative update package 12 (CU12) for SQL Server 2012 Service Pack 1";
				case "11.00.3449":
					return "2975396 Cumulative update package 11 (CU11) for SQL Server 2012 Service Pack 1";
				case "11.00.3437":
					return "2969896 FIX: Data loss in clustered index occurs when you run online build index in SQL Server 2012 (Hotfix for SQL2012 SP1)";
				case "11.00.3431":
					return "2954099 Cumulative update package 10 (CU10) for SQL Server 2012 Service Pack 1";
				case "11.00.3412":
					return "2931078 Cumulative update package 9 (CU9) for SQL Server 2012 Service Pack 1";
				case "11.00.3401":
					return "2917531 Cumulative update package 8 (CU8) for SQL Server 2012 Service Pack 1";
				case "11.00.3393":
					return "2894115 Cumulative update package 7 (CU7) for SQL Server 2012 Service Pack 1";
				case "11.00.3381":
					return "2874879 Cumulative update package 6 (CU6) for SQL Server 2012 Service Pack 1";
				case "11.00.3373":
					return "2861107 Cumulative update package 5 (CU5) for SQL Server 2012 Service Pack 1";
				case "11.00.3368":
					return "2833645 Cumulative update package 4 (CU4) for SQL Server 2012 Service Pack 1";
				// This literal contains a typographic apostrophe, a non-ASCII character. A
				// consumer that writes the result through an encoding without that character may
				// show a replacement symbol instead.
				case "11.00.3350":
					return "2832017 FIX: You can’t create or open SSIS projects or maintenance plans after you apply Cumulative Update 3 for SQL Server 2012 SP1";
				case "11.00.3349":
					return "2812412 Cumulative update package 3 (CU3) for SQL Server 2012 Service Pack 1";
				case "11.00.3339":
					return "2790947 Cumulative update package 2 (CU2) for SQL Server 2012 Service Pack 1";
				case "11.00.3335":
					return "2800050 FIX: Component installation process fails after you install SQL Server 2012 SP1";
				case "11.00.3321":
					return "2765331 Cumulative update package 1 (CU1) for SQL Server 2012 Service Pack 1";
				case "11.00.3156":
					return "3045318 MS15-058: Description of the security update for SQL Server 2012 SP1 GDR: July 14, 2015";
				case "11.00.3153":
					return "2977326 MS14-044: Description of the security update for SQL Server 2012 Service Pack 1 (GDR)";
				case "11.00.3128":
					return "2793634 Windows Installer starts repeatedly after you install SQL Server 2012 SP1";
				case "11.00.3000":
					return "SQL Server 2012 Service Pack 1 (SP1)";
				case "11.00.2845":
					return "SQL Server 2012 Service Pack 1 Customer Technology Preview 4 (CTP4)";
				case "11.00.2809":
					return "SQL Server 2012 Service Pack 1 Customer Technology Preview 3 (CTP3)";
				case "11.00.2424":
					return "2908007 Cumulative update package 11 (CU11) for SQL Server 2012";
				case "11.00.2420":
					return "2891666 Cumulative update package 10 (CU10) for SQL Server 2012";
				case "11.00.2419":
					return "2867319 Cumulative update package 9 (CU9) for SQL Server 2012";
				case "11.00.2410":
					return "2844205 Cumulative update package 8 (CU8) for SQL Server 2012";
				case "11.00.2405":
					return "2823247 Cumulative update package 7 (CU7) for SQL Server 2012";
				case "11.00.2401":
					return "2728897 Cumulative update package 6 (CU6) for SQL Server 2012";
				case "11.00.2395":
					return "2777772 Cumulative update package 5 (CU5) for SQL Server 2012";
				case "11.00.9000":
					return "Microsoft SQL Server 2012 With Power View For Multidimensional Models Customer Technology Preview (CTP3)";
				case "11.00.2383":
					return "2758687 Cumulative update package 4 (CU4) for SQL Server 2012";
				// This key and '11.00.2218' return exactly the same text, and the 10.50 group
				// repeats it for two more keys. The table is many-to-one, so the returned name
				// alone does not reveal which build was passed in.
				case "11.00.2376":
					return "Microsoft Security Bulletin MS12-070";
				case "11.00.2332":
					return "2723749 Cumulative update package 3 (CU3) for SQL Server 2012";
				case "11.00.2325":
					return "2703275 Cumulative update package 2 (CU2) for SQL Server 2012";
				case "11.00.2316":
					return "2679368 Cumulative update package 1 (CU1) for SQL Server 2012";
				case "11.00.2218":
					return "Microsoft Security Bulletin MS12-070";
				case "11.00.2214":
					return "2685308 FIX: SSAS uses only 20 cores in SQL Server 2012 Business Intelligence";
				case "11.00.2100":
					return "SQL Server 2012 RTM";
				case "11.00.1913":
					return "Microsoft SQL Server 2012 Release Candidate 1 (RC1)";
				case "11.00.1750":
					return "Microsoft SQL Server 2012 Release Candidate 0 (RC0)";
				case "11.00.1440":
					return "Microsoft SQL Server 2012 (codename Denali) Community Technology Preview 3 (CTP3)";
				case "11.00.1103":
					return "Microsoft SQL Server 2012 (codename Denali) Community Technology Preview 1 (CTP1)";
				// The 10.50 keys form their own group, separate from 10.00 further down. Their
				// texts are long titles that sometimes describe a single fix rather than a
				// package, so a result need not contain a service pack or update number.
				case "10.50.6542":
					return "Intermittent service terminations occur after you install any SQL Server 2008 or SQL Server 2008 R2 versions from KB3135244";
				case "10.50.6537":
					return "TLS 1.2 support for SQL Server 2008 R2 SP3";
				case "10.50.6529":
					return "3045314 MS15-058: Description of the security update for SQL Server 2008 R2 Service Pack 3 QFE: July 14, 2015";
				case "10.50.6525":
					return "3033860 An on-demand hotfix update package is available for SQL Server 2008 R2 Service Pack 3 (SP3)";
				case "10.50.6220":
					return "3045316 MS15-058: Description of the security update for SQL Server 2008 R2 Service Pack 3 GDR: July 14, 2015";
				case "10.50.6000":
					return "SQL Server 2008 R2 Service Pack 3 (SP3)";
				case "10.50.4343":
					return "TLS 1.2 support for SQL Server 2008 R2 SP2 (IA-64 only)";
				case "10.50.4339":
					return "3045312 MS15-058: Description of the security update for SQL Server 2008 R2 Service Pack 2 QFE: July 14, 2015";
				case "10.50.4331":
					return "2987585 Restore Log with Standby Mode on an Advanced Format disk may cause a 9004 error in SQL Server 2008 R2 or SQL Server 2012";
				case "10.50.4321":
					return "2977319 MS14-044: Description of the security update for SQL Server 2008 R2 Service Pack 2 (QFE)";
				case "10.50.4319":
					return "2967540 Cumulative update package 13 (CU13) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4305":
					return "2938478 Cumulative update package 12 (CU12) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4302":
					return "2926028 Cumulative update package 11 (CU11) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4297":
					return "2908087 Cumulative update package 10 (CU10) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4295":
					return "2887606 Cumulative update package 9 (CU9) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4290":
					return "2871401 Cumulative update package 8 (CU8) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4286":
					return "2844090 Cumulative update package 7 (CU7) for SQL Server 2008 R2 Service Pack 2";
				// This key and the next map to one package number and differ only in a
				// parenthesised word at the end of their text. The exact key decides which of the
				// two strings comes back; the same pattern appears again for '10.50.2875' and
				// '10.50.2874'.
				case "10.50.4285":
					return "2830140 Cumulative update package 6 (CU6) for SQL Server 2008 R2 Service Pack 2 (updated)";
				case "10.50.4279":
					return "2830140 Cumulative update package 6 (CU6) for SQL Server 2008 R2 Service Pack 2 (replaced)";
				case "10.50.4276":
					return "2797460 Cumulative update package 5 (CU5) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4270":
					return "2777358 Cumulative update package 4 (CU4) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4266":
					return "2754552 Cumulative update package 3 (CU3) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4263":
					return "2740411 Cumulative update package 2 (CU2) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4260":
					return "2720425 Cumulative update package 1 (CU1) for SQL Server 2008 R2 Service Pack 2";
				case "10.50.4046":
					return "TLS 1.2 support for SQL Server 2008 R2 SP2 GDR (IA-64 only)";
				case "10.50.4042":
					return "3045313 MS15-058: MS15-058: Description of the security update for SQL Server 2008 R2 Service Pack 2 GDR: July 14, 2015";
				case "10.50.4033":
					return "2977320 MS14-044: Description of the security update for SQL Server 2008 R2 Service Pack 2 (GDR)";
				case "10.50.4000":
					return "SQL Server 2008 R2 Service Pack 2 (SP2)";
				case "10.50.3720":
					return "SQL Server 2008 R2 Service Pack 2 Community Technology Preview (CTP)";
				case "10.50.2881":
					return "2868244 An on-demand hotfix update package for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2876":
					return "2855792 Cumulative update package 13 (CU13) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2875":
					return "2828727 Cumulative update package 12 (CU12) for SQL Server 2008 R2 Service Pack 1 (updated)";
				case "10.50.2874":
					return "2828727 Cumulative update package 12 (CU12) for SQL Server 2008 R2 Service Pack 1 (replaced)";
				// This key is placed above '10.50.2869' although its number is lower. As with
				// every label here, position has no effect on the lookup.
				case "10.50.2861":
					return "Microsoft Security Bulletin MS12-070";
				case "10.50.2869":
					return "2812683 Cumulative update package 11 (CU11) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2868":
					return "2783135 Cumulative update package 10 (CU10) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2866":
					return "2756574 Cumulative update package 9 (CU9) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2822":
					return "2723743 Cumulative update package 8 (CU8) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2817":
					return "2703282 Cumulative update package 7 (CU7) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2811":
					return "2679367 Cumulative update package 6 (CU6) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2807":
					return "2675522 FIX: Access violation when you run DML statements against a table that has partitioned indexes in SQL Server 2008 R2";
				case "10.50.2806":
					return "2659694 Cumulative update package 5 (CU5) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2799":
					return "2633357 FIX: \"Non - yielding Scheduler\" error might occur when you run a query that uses the CHARINDEX function in SQL Server 2008 R2";
				case "10.50.2796":
					return "2633146 Cumulative update package 4 (CU4) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2789":
					return "2591748 Cumulative update package 3 (CU3) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2776":
					return "2606883 FIX: Slow performance when an AFTER trigger runs on a partitioned table in SQL Server 2008 R2";
				case "10.50.2772":
					return "2567714 Cumulative update package 2 (CU2) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2769":
					return "2544793 Cumulative update package 1 (CU1) for SQL Server 2008 R2 Service Pack 1";
				case "10.50.2550":
					return "Microsoft Security Bulletin MS12-070";
				case "10.50.2500":
					return "SQL Server 2008 R2 Service Pack 1 (SP1)";
				case "10.50.1817":
					return "2703280 Cumulative update package 14 (CU14) for SQL Server 2008 R2";
				case "10.50.1815":
					return "2679366 Cumulative update package 13 (CU13) for SQL Server 2008 R2";
				case "10.50.1810":
					return "2659692 Cumulative update package 12 (CU12) for SQL Server 2008 R2";
				case "10.50.1809":
					return "2633145 Cumulative update package 11 (CU11) for SQL Server 2008 R2";
				case "10.50.1807":
					return "2591746 Cumulative update package 10 (CU10) for SQL Server 2008 R2";
				case "10.50.1804":
					return "2567713 Cumulative update package 9 (CU9) for SQL Server 2008 R2";
				// This is one of the longest results in the table. The method puts no bound on the
				// length of what it returns, so fixed-width displays or columns that receive the
				// result must truncate or wrap it themselves.
				case "10.50.1800":
					return "2574699 FIX: Database data files might be incorrectly marked as sparse in SQL Server 2008 R2 or in SQL Server 2008 even when the physical files are marked as not sparse in the file system";
				case "10.50.1797":
					return "2534352 Cumulative update package 8 (CU8) for SQL Server 2008 R2";
				case "10.50.1790":
					return "2494086 MS11-049: Description of the security update for SQL Server 2008 R2 QFE: June 14, 2011";
				case "10.50.1777":
					return "2507770 Cumulative update package 7 (CU7) for SQL Server 2008 R2";
				case "10.50.1769":
					return "2520808 FIX: Non-yielding scheduler error when you run a query that uses a TVP in SQL Server 2008 or in SQL Server 2008 R2 if SQL Profiler or SQL Server Extended Events is used";
				case "10.50.1765":
					return "2489376 Cumulative update package 6 (CU6) for SQL Server 2008 R2";
				case "10.50.1753":
					return "2438347 Cumulative update package 5 (CU5) for SQL Server 2008 R2";
				case "10.50.1746":
					return "2345451 Cumulative update package 4 (CU4) for SQL Server 2008 R2";
				case "10.50.1734":
					return "2261464 Cumulative update package 3 (CU3) for SQL Server 2008 R2";
				case "10.50.1720":
					return "2072493 Cumulative update package 2 (CU2) for SQL Server 2008 R2";
				case "10.50.1702":
					return "981355 Cumulative update package 1 (CU1) for SQL Server 2008 R2";
				case "10.50.1617":
					return "2494088 MS11-049: Description of the security update for SQL Server 2008 R2 GDR: June 14, 2011";
				case "10.50.1600":
					return "SQL Server 2008 R2 RTM";
				case "10.50.1352":
					return "Microsoft SQL Server 2008 R2 November Community Technology Preview (CTP)";
				case "10.50.1092":
					return "Microsoft SQL Server 2008 R2 August Community Technology Preview (CTP)";
				// From this group downward the texts are short labels that join a release, a
				// service pack and a cumulative update number, instead of the long descriptive
				// titles used above. Code that parses or lays out the result must cope with both
				// styles.
				case "10.00.4272":
					return "SQL Server 2008 SP2 CU2";
				case "10.00.4266":
					return "SQL Server 2008 SP2 CU1";
				case "10.00.4000":
					return "SQL Server 2008 SP2 ";
				case "10.00.2808":
					return "SQL Server 2008 SP1 CU12";
				case "10.00.2804":
					return "SQL Server 2008 SP1 CU11";
				case "10.00.2799":
					return "SQL Server 2008 SP1 CU10";
				case "10.00.2789":
					return "SQL Server 2008 SP1 CU9";
				case "10.00.2775":
					return "SQL Server 2008 SP1 CU8";
				case "10.00.2766":
					return "SQL Server 2008 SP1 CU7";
				case "10.00.2757":
					return "SQL Server 2008 SP1 CU6";
				case "10.00.2746":
					return "SQL Server 2008 SP1 CU5";
				case "10.00.2734":
					return "SQL Server 2008 SP1 CU4";
				case "10.00.2723":
					return "SQL Server 2008 SP1 CU3";
				case "10.00.2714":
					return "SQL Server 2008 SP1 CU2";
				case "10.00.2710":
					return "SQL Server 2008 SP1 CU1";
				case "10.00.2531":
					return "SQL Server 2008 SP1";
				// The RTM update series is listed from CU10 down to CU1 and is followed by the RTM
				// build itself. No key lies between '10.00.1600' and '10.00.1763', so for example
				// '10.00.1700' returns the default message.
				case "10.00.1835":
					return "SQL Server 2008 RTM CU10";
				case "10.00.1828":
					return "SQL Server 2008 RTM CU9";
				case "10.00.1823":
					return "SQL Server 2008 RTM CU8";
				case "10.00.1818":
					return "SQL Server 2008 RTM CU7";
				case "10.00.1812":
					return "SQL Server 2008 RTM CU6";
				case "10.00.1806":
					return "SQL Server 2008 RTM CU5";
				case "10.00.1798":
					return "SQL Server 2008 RTM CU4";
				case "10.00.1787":
					return "SQL Server 2008 RTM CU3";
				case "10.00.1779":
					return "SQL Server 2008 RTM CU2";
				case "10.00.1763":
					return "SQL Server 2008 RTM CU1";
				case "10.00.1600":
					return "SQL Server 2008 RTM ";
				// The 9.00 keys keep the three-part, two-digit-second-part form. As everywhere in
				// this switch, a single extra or missing zero turns a hit into a miss.
				case "9.00.5266":
					return "SQL Server 2005 SP4 CU3";
				case "9.00.5259":
					return "SQL Server 2005 SP4 CU2";
				case "9.00.5254":
					return "SQL Server 2005 SP4 CU1";
				case "9.00.5000":
					return "SQL Server 2005 SP4";
				case "9.00.4325":
					return "SQL Server 2005 SP3 CU15";
				case "9.00.4317":
					return "SQL Server 2005 SP3 CU14";
				case "9.00.4315":
					return "SQL Server 2005 SP3 CU13";
				case "9.00.4311":
					return "SQL Server 2005 SP3 CU12";
				case "9.00.4309":
					return "SQL Server 2005 SP3 CU11";
				case "9.00.4305":
					return "SQL Server 2005 SP3 CU10";
				case "9.00.4294":
					return "SQL Server 2005 SP3 CU9";
				case "9.00.4285":
					return "SQL Server 2005 SP3 CU8";
				case "9.00.4273":
					return "SQL Server 2005 SP3 CU7";
				case "9.00.4266":
					return "SQL Server 2005 SP3 CU6";
				case "9.00.4230":
					return "SQL Server 2005 SP3 CU5";
				case "9.00.4226":
					return "SQL Server 2005 SP3 CU4";
				case "9.00.4220":
					return "SQL Server 2005 SP3 CU3";
				case "9.00.4211":
					return "SQL Server 2005 SP3 CU2";
				case "9.00.4207":
					return "SQL Server 2005 SP3 CU1";
				case "9.00.4053":
					return "SQL Server 2005 SP3 GDR (Security Update)";
				case "9.00.4035":
					return "SQL Server 2005 SP3";
				case "9.00.3356":
					return "SQL Server 2005 SP2 CU17";
				case "9.00.3355":
					return "SQL Server 2005 SP2 CU16";
				case "9.00.3330":
					return "SQL Server 2005 SP2 CU15";
				case "9.00.3328":
					return "SQL Server 2005 SP2 CU14";
				case "9.00.3325":
					return "SQL Server 2005 SP2 CU13";
				case "9.00.3315":
					return "SQL Server 2005 SP2 CU12";
				case "9.00.3310":
					return "SQL Server 2005 SP2 Security Update ";
				case "9.00.3301":
					return "SQL Server 2005 SP2 CU11";
				case "9.00.3294":
					return "SQL Server 2005 SP2 CU10";
				case "9.00.3282":
					return "SQL Server 2005 SP2 CU9";
				case "9.00.3257":
					return "SQL Server 2005 SP2 CU8";
				case "9.00.3239":
					return "SQL Server 2005 SP2 CU7";
				// This text names no service pack even though the key sits among the SP2 updates.
				// The method returns exactly the literal written against a key, and the key's
				// neighbours lend the result no extra meaning.
				case "9.00.3233":
					return "SQL Server 2005 QFE Security Hotfix";
				case "9.00.3228":
					return "SQL Server 2005 SP2 CU6";
				case "9.00.3215":
					return "SQL Server 2005 SP2 CU5";
				case "9.00.3200":
					return "SQL Server 2005 SP2 CU4";
				case "9.00.3186":
					return "SQL Server 2005 SP2 CU3";
				case "9.00.3175":
					return "SQL Server 2005 SP2 CU2";
				case "9.00.3161":
					return "SQL Server 2005 SP2 CU1";
				case "9.00.3152":
					return "SQL Server 2005 SP2 Cumulative Hotfix ";
				case "9.00.3077":
					return "SQL Server 2005 Security Update";
				case "9.00.3054":
					return "SQL Server 2005 KB934458 ";
				// The four-part key '9.00.3042.01' and the three-part '9.00.3042' on the next
				// label are separate entries with separate texts. An input of '9.00.3042.1'
				// matches neither, because '01' and '1' differ as strings.
				case "9.00.3042.01":
					return "SQL Server 2005 SP2a";
				case "9.00.3042":
					return "SQL Server 2005 SP2";
				case "9.00.2047":
					return "SQL Server 2005 SP1";
				case "9.00.1399":
					return "SQL Server 2005 RTM";
				// The 8.00 builds are listed twice, once with a zero-padded third part such as
				// '8.00.0760' and again below without padding, as '8.00.760'. Both forms return
				// the same text, so either spelling of the build is recognised. '8.00.2039' has no
				// unpadded twin because its third part already has four digits.
				case "8.00.2039":
					return "SQL Server 2000 SP4";
				case "8.00.0760":
					return "SQL Server 2000 SP3";
				case "8.00.0534":
					return "SQL Server 2000 SP2";
				case "8.00.0384":
					return "SQL Server 2000 SP1";
				case "8.00.0194":
					return "SQL Server 2000 RTM";
				case "8.00.760":
					return "SQL Server 2000 SP3";
				case "8.00.534":
					return "SQL Server 2000 SP2";
				case "8.00.384":
					return "SQL Server 2000 SP1";
				case "8.00.194":
					return "SQL Server 2000 RTM";
				// The 7.00 builds repeat the 8.00 pattern: '7.00.0961' here and '7.00.961' further
				// down both return the SP3 text, and likewise for the other three builds.
				// '7.00.1063' appears only once, since its third part needs no padding.
				case "7.00.1063":
					return "SQL Server 7 SP4";
				case "7.00.0961":
					return "SQL Server 7 SP3";
				case "7.00.0842":
					return "SQL Server 7 SP2";
				case "7.00.0699":
					return "SQL Server 7 SP1";
				case "7.00.0623":
					return "SQL Server 7 RTM";
				case "7.00.961":
					return "SQL Server 7 SP3";
				case "7.00.842":
					return "SQL Server 7 SP2";
				case "7.00.699":
					return "SQL Server 7 SP1";
				case "7.00.623":
					return "SQL Server 7 RTM";
				// The 6.50 keys appear only in their unpadded three-digit form with no padded
				// twin. '6.50.416' returns the SP5a text, while '6.50.0416' is a miss.
				case "6.50.416":
					return "SQL Server 6.5 SP5a";
				case "6.50.415":
					return "SQL Server 6.5 SP5";
				case "6.50.281":
					return "SQL Server 6.5 SP4";
				case "6.50.258":
					return "SQL Server 6.5 SP3";
				case "6.50.240":
					return "SQL Server 6.5 SP2";
				case "6.50.213":
					return "SQL Server 6.5 SP1";
				case "6.50.201":
					return "SQL Server 6.5 RTM";
				// Reached for every input that no label matches, including null. C# string
				// concatenation treats a null operand as empty, so no exception is thrown and the
				// message simply has no build between "Version" and the following period. Example:
				// '12.00.9999' yields "Cannot confirm Version Name for Version 12.00.9999. Update
				// definitions in Class Files." Because this is an ordinary return value rather
				// than an exception, a caller that takes every result as a real name will display
				// or store this message as one.
				default:
					return "Cannot confirm Version Name for Version " + versionNumber + ". Update definitions in Class Files.";

			}
		}
	}

}
