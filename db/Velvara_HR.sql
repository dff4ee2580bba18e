-- Velvara_HR database (MariaDB): the tables and the procedure that the dashboard reads,
-- and sample data dated from the day the file is loaded.

CREATE TABLE Employee (EmpAutoID INT PRIMARY KEY, EmpCardNo VARCHAR(20), EmpName VARCHAR(100), ReportingTo INT);
CREATE TABLE DeviationReason (ReasonID INT PRIMARY KEY, Reason VARCHAR(100));
-- Status: Blocked, Active (blocked, then let work again) or Expected (expected to deviate).
CREATE TABLE EmployeeDeviation (EmpAutoID INT, ReasonID INT, BlockedDate DATE, Status VARCHAR(10));

INSERT INTO DeviationReason VALUES (1, 'Daily 13 Hrs Deviation'), (2, 'Continuous 7 Days Present'),
  (3, 'Weekly 60 Hrs Exceed'), (4, 'Quarterly 75 Hrs OT Exceed'), (5, 'Continuous 7 Days Absent');

DELIMITER //

-- Detail rows of the session's table DashboardRows dated d1 to d2, of one reason (0: all),
-- Expected rows when expected is 1, else deviations (Blocked and Active rows).
CREATE PROCEDURE DashboardDetail(d1 DATE, d2 DATE, reason INT, expected INT)
  SELECT t.EmpCardNo, t.EmpName, t.Reason, DATE_FORMAT(t.BlockedDate, '%d/%m/%Y') AS `Blocked Date`, t.Status
  FROM DashboardRows t
  WHERE t.BlockedDate BETWEEN d1 AND d2 AND (reason = 0 OR t.ReasonID = reason) AND (t.Status = 'Expected') = (expected = 1)
  ORDER BY t.BlockedDate, t.EmpCardNo, t.ReasonID//

CREATE PROCEDURE GetDashboardData_Quavilor(flag VARCHAR(5), fromdate VARCHAR(20), todate VARCHAR(20), empcardNo VARCHAR(20),
  loginEmpId VARCHAR(20), usergroupName VARCHAR(50), daily INT, present INT, weekly INT, quarterly INT, absent INT,
  isExport INT, selectedYear INT)
BEGIN
  DECLARE f DATE DEFAULT STR_TO_DATE(fromdate, '%d/%m/%Y');
  DECLARE t2 DATE DEFAULT IFNULL(STR_TO_DATE(NULLIF(todate, ''), '%d/%m/%Y'), f + INTERVAL 6 DAY);
  -- the day that picks the four-month period (Jan-Apr, May-Aug, Sep-Dec) and the first day of Expected rows
  DECLARE p DATE DEFAULT IF(flag = 'A', CURDATE(), f);
  DECLARE q DATE DEFAULT MAKEDATE(YEAR(p), 1) + INTERVAL (MONTH(p) - 1) DIV 4 * 4 MONTH;
  DECLARE d DATE;

  DROP TEMPORARY TABLE IF EXISTS DashboardRows;
  CREATE TEMPORARY TABLE DashboardRows AS
    SELECT e.EmpAutoID, e.EmpCardNo, e.EmpName, r.ReasonID, r.Reason, v.BlockedDate, v.Status
    FROM EmployeeDeviation v
    JOIN Employee e ON e.EmpAutoID = v.EmpAutoID
    JOIN DeviationReason r ON r.ReasonID = v.ReasonID
    WHERE (IFNULL(empcardNo, '') = '' OR e.EmpCardNo = empcardNo)
      AND (usergroupName = 'Admin' OR e.EmpAutoID = loginEmpId OR e.ReportingTo = loginEmpId)
      AND (isExport <> 1 OR ELT(r.ReasonID, daily, present, weekly, quarterly, absent) = 1);

  IF flag IN ('A', 'DD') THEN
    SET d = IF(flag = 'A', CURDATE() - INTERVAL 1 DAY, f);
    IF isExport = 1 THEN
      CALL DashboardDetail(d, d, 0, 0);
    ELSE
      SELECT r.Reason, COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
      FROM DeviationReason r
      LEFT JOIN DashboardRows t ON t.ReasonID = r.ReasonID AND t.BlockedDate = d AND t.Status <> 'Expected'
      GROUP BY r.ReasonID, r.Reason ORDER BY r.ReasonID;
    END IF;
  END IF;

  IF flag IN ('A', 'BE') THEN
    SET d = IF(flag = 'A', CURDATE(), f);
    CALL DashboardDetail(d, d, 0, 0);
  END IF;

  IF flag IN ('A', 'WD') THEN
    IF isExport = 1 THEN
      CALL DashboardDetail(f, t2, 0, 0);
    ELSE
      SELECT t.ReasonID, DATE_FORMAT(t.BlockedDate, '%Y-%m-%d') AS `Blocked Date`, COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
      FROM DashboardRows t
      WHERE t.BlockedDate BETWEEN f AND t2 AND t.Status <> 'Expected'
      GROUP BY t.ReasonID, t.BlockedDate ORDER BY t.ReasonID, t.BlockedDate;
    END IF;
  END IF;

  IF flag IN ('A', 'MD') THEN
    IF isExport = 1 THEN
      CALL DashboardDetail(MAKEDATE(selectedYear, 1), MAKEDATE(selectedYear + 1, 1) - INTERVAL 1 DAY, 0, 0);
    ELSE
      SELECT t.ReasonID, DATE_FORMAT(t.BlockedDate, '%Y-%m') AS `Blocked Date`, COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
      FROM DashboardRows t
      WHERE YEAR(t.BlockedDate) = selectedYear AND t.Status <> 'Expected'
      GROUP BY t.ReasonID, `Blocked Date` ORDER BY t.ReasonID, `Blocked Date`;
    END IF;
  END IF;

  IF flag = 'A' THEN
    SELECT DATE_FORMAT(t.BlockedDate, '%Y-%m-%d') AS `Blocked Date`, COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
    FROM DashboardRows t
    WHERE t.ReasonID = 4 AND t.BlockedDate >= q AND t.BlockedDate < q + INTERVAL 4 MONTH AND t.Status <> 'Expected'
    GROUP BY t.BlockedDate ORDER BY t.BlockedDate;
    SELECT COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
    FROM DashboardRows t
    WHERE t.ReasonID = 4 AND t.BlockedDate >= q AND t.BlockedDate < q + INTERVAL 4 MONTH AND t.Status <> 'Expected';
  END IF;

  IF flag IN ('A', 'QD') THEN
    CALL DashboardDetail(q, q + INTERVAL 4 MONTH - INTERVAL 1 DAY, 4, 0);
  END IF;

  IF flag IN ('A', 'ED') THEN
    CALL DashboardDetail(p, '9999-12-31', 0, 1);
  END IF;

  IF flag = 'A' THEN
    SELECT t.ReasonID, COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
    FROM DashboardRows t WHERE t.Status = 'Expected' AND t.BlockedDate >= p
    GROUP BY t.ReasonID ORDER BY t.ReasonID;
    SELECT COUNT(DISTINCT t.EmpAutoID) AS TotalEmployee
    FROM DashboardRows t WHERE t.Status = 'Expected' AND t.BlockedDate >= p;
  END IF;
END//

DELIMITER ;

-- Sample data: E002, E003 and E004 report to E001 (EmpAutoID 1); E005 reports to E002.
INSERT INTO Employee VALUES (1, 'E001', 'Anita Rao', 0), (2, 'E002', 'Bala Kumar', 1), (3, 'E003', 'Chitra Nair', 1),
  (4, 'E004', 'Dinesh Menon', 1), (5, 'E005', 'Esther Paul', 2);

INSERT INTO EmployeeDeviation VALUES
  -- yesterday
  (2, 1, CURDATE() - INTERVAL 1 DAY, 'Blocked'), (3, 1, CURDATE() - INTERVAL 1 DAY, 'Active'),
  (4, 2, CURDATE() - INTERVAL 1 DAY, 'Blocked'), (5, 3, CURDATE() - INTERVAL 1 DAY, 'Blocked'),
  (2, 5, CURDATE() - INTERVAL 1 DAY, 'Active'),
  -- today, one of each reason
  (3, 1, CURDATE(), 'Blocked'), (5, 2, CURDATE(), 'Blocked'), (1, 3, CURDATE(), 'Blocked'),
  (2, 4, CURDATE(), 'Active'), (4, 5, CURDATE(), 'Active'),
  -- earlier this year
  (2, 1, MAKEDATE(YEAR(CURDATE()), 1), 'Active'), (3, 2, MAKEDATE(YEAR(CURDATE()), 1), 'Blocked'),
  (4, 3, MAKEDATE(YEAR(CURDATE()), 1), 'Blocked'), (5, 5, MAKEDATE(YEAR(CURDATE()), 1), 'Blocked'),
  -- a week two years ago with absences only
  (4, 5, CURDATE() - INTERVAL 2 YEAR, 'Blocked'),
  -- expected from today on
  (3, 1, CURDATE(), 'Expected'), (5, 2, CURDATE() + INTERVAL 3 DAY, 'Expected'),
  (4, 3, CURDATE() + INTERVAL 2 DAY, 'Expected'), (2, 1, CURDATE() + INTERVAL 5 DAY, 'Expected');
