CREATE TABLE IF NOT EXISTS __ads_procedures (name TEXT PRIMARY KEY, body TEXT);
INSERT OR REPLACE INTO __ads_procedures (name, body) VALUES ('sp_mcpCountAppointments', '
SELECT :ProviderCode, :ChartNumber, :UserCode, :DateFrom, :DateTo, :Interval, :IntervalSpecific, :IntervalType, :Resource;
WITH RECURSIVE periods(DateStart) AS (
	SELECT date(:DateFrom)
	UNION ALL
	SELECT date(DateStart, CASE :IntervalType WHEN ''D'' THEN ''+1 day'' WHEN ''W'' THEN ''+7 days'' WHEN ''M'' THEN ''+1 month'' ELSE ''+1 year'' END)
	FROM periods
	WHERE :Interval = 1 AND date(DateStart, CASE :IntervalType WHEN ''D'' THEN ''+1 day'' WHEN ''W'' THEN ''+7 days'' WHEN ''M'' THEN ''+1 month'' ELSE ''+1 year'' END) <= date(:DateTo)
), ranges(DateStart, DateEND) AS (
	SELECT DateStart, CASE WHEN :Interval = 1 THEN min(date(DateStart, CASE :IntervalType WHEN ''D'' THEN ''+1 day'' WHEN ''W'' THEN ''+7 days'' WHEN ''M'' THEN ''+1 month'' ELSE ''+1 year'' END, ''-1 day''), date(:DateTo)) ELSE date(:DateTo) END
	FROM periods
)
SELECT DateStart, DateEND, (SELECT count(*) FROM OHAPP
	WHERE date([Date]) BETWEEN ranges.DateStart AND ranges.DateEND
		AND (:ProviderCode IS NULL OR [Provider] = :ProviderCode)
		AND (:ChartNumber IS NULL OR [Chart Number] = :ChartNumber)
		AND (:UserCode IS NULL OR [User Code] = :UserCode)) AS Total
FROM ranges')
