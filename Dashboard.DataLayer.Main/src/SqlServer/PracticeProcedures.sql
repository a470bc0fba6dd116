IF OBJECT_ID(N'sp_mcpCountAppointments', N'P') IS NOT NULL
	DROP PROCEDURE [sp_mcpCountAppointments];
GO
CREATE PROCEDURE [sp_mcpCountAppointments] @ProviderCode NVARCHAR(10), @ChartNumber NVARCHAR(20), @UserCode NVARCHAR(10),
	@DateFrom DATETIME, @DateTo DATETIME, @Interval INT, @IntervalSpecific INT, @IntervalType NCHAR(1), @Resource NVARCHAR(10)
AS
WITH periods(DateStart, NextStart) AS (
	SELECT CAST(@DateFrom AS DATE), CASE @IntervalType WHEN 'D' THEN DATEADD(DAY, 1, CAST(@DateFrom AS DATE)) WHEN 'W' THEN DATEADD(WEEK, 1, CAST(@DateFrom AS DATE))
		WHEN 'M' THEN DATEADD(MONTH, 1, CAST(@DateFrom AS DATE)) ELSE DATEADD(YEAR, 1, CAST(@DateFrom AS DATE)) END
	UNION ALL
	SELECT NextStart, CASE @IntervalType WHEN 'D' THEN DATEADD(DAY, 1, NextStart) WHEN 'W' THEN DATEADD(WEEK, 1, NextStart)
		WHEN 'M' THEN DATEADD(MONTH, 1, NextStart) ELSE DATEADD(YEAR, 1, NextStart) END
	FROM periods
	WHERE @Interval = 1 AND NextStart <= CAST(@DateTo AS DATE)
), ranges(DateStart, DateEND) AS (
	SELECT DateStart, CASE WHEN @Interval = 1 AND DATEADD(DAY, -1, NextStart) < CAST(@DateTo AS DATE) THEN DATEADD(DAY, -1, NextStart) ELSE CAST(@DateTo AS DATE) END
	FROM periods
)
SELECT DateStart, DateEND, (SELECT COUNT(*) FROM [OHAPP]
	WHERE CAST([Date] AS DATE) BETWEEN ranges.DateStart AND ranges.DateEND
		AND (@ProviderCode IS NULL OR [Provider] = @ProviderCode)
		AND (@ChartNumber IS NULL OR [Chart Number] = @ChartNumber)
		AND (@UserCode IS NULL OR [User Code] = @UserCode)) AS Total
FROM ranges
OPTION (MAXRECURSION 0);
