-- The report procedures that the web client's statistics (018 StatsProcessorDatabase) call. Each
-- is one statement (the ODBC driver splits a batch at semicolons) that leaves its rows in the
-- temporary table <name>_RESULT, which the caller then selects from with its own filter. Rows of
-- RPSSummary with SummaryStart in [PAStart, PAEnd) are summed per bucket of PAScale (0 none,
-- 1 hour, 2 day, 3 week from Monday, 4 month), taken in the time shifted by PAOffsetMinutes and
-- returned in stored time. The action and analyse rows are summed per job first, so that a job and its
-- summary are counted once in each row however many action or analyse rows it has.
CREATE OR REPLACE FUNCTION `v170_ScaleTime` (PATime DATETIME, PAStart DATETIME, PAScale INT, PAOffsetMinutes INT) RETURNS DATETIME DETERMINISTIC
RETURN CAST(CASE PAScale
    WHEN 1 THEN DATE_FORMAT(PATime + INTERVAL PAOffsetMinutes MINUTE, '%Y-%m-%d %H:00:00')
    WHEN 2 THEN DATE(PATime + INTERVAL PAOffsetMinutes MINUTE)
    WHEN 3 THEN DATE(PATime + INTERVAL PAOffsetMinutes MINUTE) - INTERVAL WEEKDAY(PATime + INTERVAL PAOffsetMinutes MINUTE) DAY
    WHEN 4 THEN DATE_FORMAT(PATime + INTERVAL PAOffsetMinutes MINUTE, '%Y-%m-01')
    ELSE PAStart + INTERVAL PAOffsetMinutes MINUTE
  END AS DATETIME) - INTERVAL PAOffsetMinutes MINUTE;
GO
CREATE OR REPLACE PROCEDURE `v170_QRY_ACTION` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_QRY_ACTION_RESULT` (`Time` DATETIME, `NameServer` LONGTEXT, `JobName` LONGTEXT, `JobType` BIGINT,
    `JobCount` BIGINT, `MailsIN` BIGINT, `MailsOUT` BIGINT, `ActionName` LONGTEXT, `ActionType` BIGINT, `ActionCount` BIGINT, `ActionSize` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS `Time`, s.NameServer, bj.Name AS JobName, j.JobType,
      SUM(j.Count) AS JobCount, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT, ba.Name AS ActionName, a.Type AS ActionType, SUM(a.Count) AS ActionCount, SUM(a.Size) AS ActionSize
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID JOIN RPBEJob bj ON bj.ID = j.BEJob
      JOIN (SELECT Job, BEAction, Type, SUM(`Count`) AS `Count`, SUM(Size) AS Size FROM RPSAction GROUP BY Job, BEAction, Type) a ON a.Job = j.ID
      JOIN RPBEAction ba ON ba.ID = a.BEAction
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd
    GROUP BY 1, s.NameServer, bj.Name, j.JobType, ba.Name, a.Type;
GO
CREATE OR REPLACE PROCEDURE `v170_QRY_ACTION_PerServer` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PANameServer VARCHAR(255), PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_QRY_ACTION_PerServer_RESULT` (`Time` DATETIME, `NameServer` LONGTEXT, `JobName` LONGTEXT, `JobType` BIGINT,
    `JobCount` BIGINT, `MailsIN` BIGINT, `MailsOUT` BIGINT, `ActionName` LONGTEXT, `ActionType` BIGINT, `ActionCount` BIGINT, `ActionSize` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS `Time`, s.NameServer, bj.Name AS JobName, j.JobType,
      SUM(j.Count) AS JobCount, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT, ba.Name AS ActionName, a.Type AS ActionType, SUM(a.Count) AS ActionCount, SUM(a.Size) AS ActionSize
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID JOIN RPBEJob bj ON bj.ID = j.BEJob
      JOIN (SELECT Job, BEAction, Type, SUM(`Count`) AS `Count`, SUM(Size) AS Size FROM RPSAction GROUP BY Job, BEAction, Type) a ON a.Job = j.ID
      JOIN RPBEAction ba ON ba.ID = a.BEAction
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd AND s.NameServer = PANameServer
    GROUP BY 1, s.NameServer, bj.Name, j.JobType, ba.Name, a.Type;
GO
CREATE OR REPLACE PROCEDURE `v170_QRY_ANALYSE` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_QRY_ANALYSE_RESULT` (`Time` DATETIME, `NameServer` LONGTEXT, `JobName` LONGTEXT, `JobType` BIGINT,
    `JobCount` BIGINT, `JobDuration` DOUBLE, `MailsIN` BIGINT, `MailsOUT` BIGINT, `AnalyseName` LONGTEXT, `AnalyseType` BIGINT, `AnalyseCount` BIGINT, `AnalyseCost` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS `Time`, s.NameServer, bj.Name AS JobName, j.JobType,
      SUM(j.Count) AS JobCount, SUM(j.Duration) AS JobDuration, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT, ba.Name AS AnalyseName, a.Type AS AnalyseType, SUM(a.Count) AS AnalyseCount, SUM(a.Cost) AS AnalyseCost
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID JOIN RPBEJob bj ON bj.ID = j.BEJob
      JOIN (SELECT Job, BEAnalyse, Type, SUM(`Count`) AS `Count`, SUM(Cost) AS Cost FROM RPSAnalyse GROUP BY Job, BEAnalyse, Type) a ON a.Job = j.ID
      JOIN RPBEAnalyse ba ON ba.ID = a.BEAnalyse
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd
    GROUP BY 1, s.NameServer, bj.Name, j.JobType, ba.Name, a.Type;
GO
CREATE OR REPLACE PROCEDURE `v170_QRY_ANALYSE_PerServer` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PANameServer VARCHAR(255), PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_QRY_ANALYSE_PerServer_RESULT` (`Time` DATETIME, `NameServer` LONGTEXT, `JobName` LONGTEXT, `JobType` BIGINT,
    `JobCount` BIGINT, `JobDuration` DOUBLE, `MailsIN` BIGINT, `MailsOUT` BIGINT, `AnalyseName` LONGTEXT, `AnalyseType` BIGINT, `AnalyseCount` BIGINT, `AnalyseCost` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS `Time`, s.NameServer, bj.Name AS JobName, j.JobType,
      SUM(j.Count) AS JobCount, SUM(j.Duration) AS JobDuration, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT, ba.Name AS AnalyseName, a.Type AS AnalyseType, SUM(a.Count) AS AnalyseCount, SUM(a.Cost) AS AnalyseCost
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID JOIN RPBEJob bj ON bj.ID = j.BEJob
      JOIN (SELECT Job, BEAnalyse, Type, SUM(`Count`) AS `Count`, SUM(Cost) AS Cost FROM RPSAnalyse GROUP BY Job, BEAnalyse, Type) a ON a.Job = j.ID
      JOIN RPBEAnalyse ba ON ba.ID = a.BEAnalyse
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd AND s.NameServer = PANameServer
    GROUP BY 1, s.NameServer, bj.Name, j.JobType, ba.Name, a.Type;
GO
CREATE OR REPLACE PROCEDURE `v170_Throughput` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_Throughput_RESULT` (`Moment` DATETIME, `MailsIN` BIGINT, `MailsOUT` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS Moment, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT
    FROM RPSSummary s
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd
    GROUP BY 1;
GO
CREATE OR REPLACE PROCEDURE `v170_Throughput_PerServer` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PANameServer VARCHAR(255), PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_Throughput_PerServer_RESULT` (`Moment` DATETIME, `MailsIN` BIGINT, `MailsOUT` BIGINT)
    SELECT `v170_ScaleTime`(s.SummaryStart, PAStart, PAScale, PAOffsetMinutes) AS Moment, SUM(s.MailsIn) AS MailsIN, SUM(s.MailsOut) AS MailsOUT
    FROM RPSSummary s
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd AND s.NameServer = PANameServer
    GROUP BY 1;
GO
-- Virus names are the names of the analyses whose type is WDVSViral (8), the virus scanner's
-- "viral" result; the ten most counted come first.
CREATE OR REPLACE PROCEDURE `v170_Top10Virus` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_Top10Virus_RESULT` (`VirusName` LONGTEXT, `Count` BIGINT)
    SELECT ba.Name AS VirusName, SUM(a.Count) AS `Count`
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID
      JOIN RPSAnalyse a ON a.Job = j.ID JOIN RPBEAnalyse ba ON ba.ID = a.BEAnalyse
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd AND a.Type = 8
    GROUP BY ba.Name ORDER BY 2 DESC LIMIT 10;
GO
CREATE OR REPLACE PROCEDURE `v170_Top10Virus_PerServer` (PAStart DATETIME, PAEnd DATETIME, PAScale INT, PANameServer VARCHAR(255), PAOffsetMinutes INT)
CREATE OR REPLACE TEMPORARY TABLE `v170_Top10Virus_PerServer_RESULT` (`VirusName` LONGTEXT, `Count` BIGINT)
    SELECT ba.Name AS VirusName, SUM(a.Count) AS `Count`
    FROM RPSSummary s JOIN RPSJob j ON j.Summary = s.ID
      JOIN RPSAnalyse a ON a.Job = j.ID JOIN RPBEAnalyse ba ON ba.ID = a.BEAnalyse
    WHERE s.SummaryStart >= PAStart AND s.SummaryStart < PAEnd AND a.Type = 8 AND s.NameServer = PANameServer
    GROUP BY ba.Name ORDER BY 2 DESC LIMIT 10;
GO
-- The job names and types of all stored jobs (the helper's job lists); JobType as INT, as the caller reads it.
CREATE OR REPLACE PROCEDURE `v51_QRY_JOBNAMES` (PAStart DATETIME, PAEnd DATETIME, PAScale INT)
CREATE OR REPLACE TEMPORARY TABLE `v51_QRY_JOBNAMES_RESULT` (`Name` VARCHAR(200), `JobType` INT)
    SELECT DISTINCT bj.Name, j.JobType FROM RPSJob j JOIN RPBEJob bj ON bj.ID = j.BEJob;
GO
