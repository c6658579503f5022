-- Tables: stations, employees, managers, employee sign-in log (Location, Register*, sign-in pages, User.Master, EmployeeLoginReport)
CREATE TABLE tblLocation (
    LocationId int IDENTITY(1,1) PRIMARY KEY,
    Location nvarchar(50) NOT NULL
)
GO
CREATE TABLE tblUser (
    UserId int IDENTITY(1,1) PRIMARY KEY,
    FirstName nvarchar(50),
    LastName nvarchar(50),
    Email nvarchar(100),
    EmployeeID nvarchar(50),
    UserName nvarchar(50) NOT NULL,
    Password nvarchar(50),
    Location nvarchar(50),
    Position nvarchar(50),
    Active bit NOT NULL
)
GO
CREATE TABLE tblManager (
    ManagerId int IDENTITY(1,1) PRIMARY KEY,
    FirstName nvarchar(50),
    LastName nvarchar(50),
    Email nvarchar(100),
    Phone nvarchar(50),
    EmployeeID nvarchar(50),
    Position nvarchar(50),
    UserName nvarchar(50) NOT NULL,
    Password nvarchar(50),
    Location nvarchar(50)
)
GO
CREATE TABLE UserSessionLog (
    SessionId int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NOT NULL,
    LoginDateTime datetime NOT NULL,
    LogoutDateTime datetime
)
GO
-- Tables: the course catalogue (Admin/FSSNEW quizzes) and per-employee course rows (assign, results, reset, reports)
CREATE TABLE tbCourse (
    CourseId int IDENTITY(1,1) PRIMARY KEY,
    CourseName nvarchar(100) NOT NULL,
    CourseCat nvarchar(50),
    Qtime int
)
GO
CREATE TABLE Course (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Username nvarchar(50) NOT NULL,
    CourseID int NOT NULL,
    CourseName nvarchar(100),
    CourseCat nvarchar(50),
    MaterialName nvarchar(100),
    Compliant nvarchar(3),
    Score int,
    Completed datetime,
    ResetDate datetime,
    AssignBy nvarchar(50),
    AssignManagerId nvarchar(50),
    AssignDateTime datetime
)
GO
CREATE TABLE DeletedCourse (
    Id int,
    Username nvarchar(50) NOT NULL,
    CourseID int NOT NULL,
    CourseName nvarchar(100),
    CourseCat nvarchar(50),
    MaterialName nvarchar(100),
    Compliant nvarchar(3),
    Score int,
    Completed datetime,
    ResetDate datetime,
    AssignBy nvarchar(50),
    AssignManagerId nvarchar(50),
    AssignDateTime datetime
)
GO
-- Tables: quiz questions and answers (Admin/FSSNEW, Admin/addQuestion, Users/newQuiz, ShowCoursePdf, quizlistDashboard)
CREATE TABLE PRIBEVIO_Questions (
    id int IDENTITY(1,1) PRIMARY KEY,
    Quiz_id int,
    CreatedDate datetime,
    Q_no int,
    question nvarchar(max),
    Q_op1 nvarchar(max),
    Q_op2 nvarchar(max),
    Q_op3 nvarchar(max),
    Q_Ans nvarchar(10),
    Question_Image nvarchar(200),
    Q_op4 nvarchar(max)
)
GO
CREATE TABLE PRIBEVIO_Options (
    Id int IDENTITY(1,1) PRIMARY KEY,
    questionID int NOT NULL,
    optionNumber nvarchar(10),
    [option] nvarchar(max)
)
GO
CREATE TABLE PRIBEVIO_correctAnswer (
    Id int IDENTITY(1,1) PRIMARY KEY,
    questionID int NOT NULL,
    correctOption nvarchar(10)
)
GO
CREATE TABLE PRIBEVIO_quiz_responses2 (
    Id int IDENTITY(1,1) PRIMARY KEY,
    quizid int NOT NULL,
    Username nvarchar(50) NOT NULL,
    Qno int,
    Ans nvarchar(max),
    point int,
    Qtime nvarchar(20),
    leftTime nvarchar(20),
    Attempt int NOT NULL
)
GO
-- Tables: the older question bank and its results (Admin/Question, Users/takeQuiz, quiz, quizResult)
CREATE TABLE new_question (
    quid int NOT NULL PRIMARY KEY,
    question nvarchar(max),
    settype nvarchar(100),
    opt1 nvarchar(max),
    opt2 nvarchar(max),
    opt3 nvarchar(max),
    opt4 nvarchar(max),
    ans int
)
GO
CREATE TABLE new_results (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Username nvarchar(50) NOT NULL,
    [Date] datetime,
    test nvarchar(100),
    Score float,
    totalPossibleScore int,
    FinalScore decimal(10,2)
)
GO
CREATE TABLE new_userAnswers (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Username nvarchar(50) NOT NULL,
    Quid int,
    QuizName nvarchar(100),
    [Date] datetime,
    Question nvarchar(max),
    SelectedAnswer int,
    CorrectAnswer nvarchar(max)
)
GO
-- Tables: files and signatures (Admin/ADD, safetyBltRecords, countSafetyBlt, pdfFile, ViewSafetyBlt, viewCourse, Sign_Here, viewData)
CREATE TABLE SafteyBlt (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(200),
    ContentType nvarchar(200),
    Data varbinary(max)
)
GO
CREATE TABLE SafetyBltRecords (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Station nvarchar(50),
    Name nvarchar(100),
    SignName nvarchar(100),
    SignDate datetime,
    Username nvarchar(50) NOT NULL,
    SafetyBlt nvarchar(200)
)
GO
CREATE TABLE Materials (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(200),
    ContentType nvarchar(200),
    Data varbinary(max),
    CourseID int
)
GO
CREATE TABLE uploadPDF (
    SL int IDENTITY(1,1) PRIMARY KEY,
    FileName nvarchar(50),
    FileLocation nvarchar(150)
)
GO
CREATE TABLE DocumentSign (
    Id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeID nvarchar(50),
    FullName nvarchar(100),
    SignDate datetime
)
GO
-- Views: other names of the course rows (Users/UserDash, UserDash2, WebForm1, viewCourse, viewTestMaterial)
CREATE VIEW Course2 AS
SELECT Id, Username, CourseID, CourseName, CourseCat, MaterialName, Compliant, Score, Completed, ResetDate, AssignBy, AssignManagerId, AssignDateTime
FROM Course
GO
CREATE VIEW tbUserCourse AS
SELECT u.UserId, c.CourseID AS CourseId
FROM Course c JOIN tblUser u ON u.UserName = c.Username
GO
CREATE VIEW UserTestMaterial AS
SELECT c.Username, m.Name AS MaterialName, c.CourseID
FROM Course c JOIN Materials m ON m.CourseID = c.CourseID
GO
-- Views: FSS_ names of the question and response tables, and responses 3/4 = attempts 2/3 (Users/newQuiz, quizlistDashboard, Admin/FSSNEW/addQuizQ)
CREATE VIEW FSS_Questions AS
SELECT id, Quiz_id, CreatedDate, Q_no, question AS Question_Name, Q_op1, Q_op2, Q_op3, Q_Ans, Question_Image, Q_op4
FROM PRIBEVIO_Questions
GO
CREATE VIEW FSS_quiz_responses2 AS
SELECT Id, quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt
FROM PRIBEVIO_quiz_responses2
GO
CREATE VIEW PRIBEVIO_quiz_responses3 AS
SELECT Id, quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt
FROM PRIBEVIO_quiz_responses2 WHERE Attempt = 2
GO
CREATE VIEW PRIBEVIO_quiz_responses4 AS
SELECT Id, quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt
FROM PRIBEVIO_quiz_responses2 WHERE Attempt = 3
GO
CREATE VIEW FSS_quiz_responses3 AS
SELECT Id, quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt
FROM PRIBEVIO_quiz_responses2 WHERE Attempt = 2
GO
CREATE VIEW FSS_quiz_responses4 AS
SELECT Id, quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt
FROM PRIBEVIO_quiz_responses2 WHERE Attempt = 3
GO
-- Views: the older quiz's results under another name (Users/quizResult)
CREATE VIEW new_userQuizResult AS
SELECT Id, Username, test, [Date], Score, totalPossibleScore, FinalScore
FROM new_results
GO
-- Procedures, Admin: stations, registration, compliance counts (Location, Register*, EmployeeRegister, AdminHomePage, StationsReport, Manager/Default)
CREATE PROCEDURE AddLocation
    @Location nvarchar(50)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tblLocation WHERE Location = @Location)
        INSERT INTO tblLocation (Location) VALUES (@Location)
END
GO
CREATE PROCEDURE SelectAllLocation
AS
BEGIN
    SELECT LocationId, Location FROM tblLocation ORDER BY Location
END
GO
CREATE PROCEDURE SelectUserIdFromUserWhereUserName
    @UserName nvarchar(50)
AS
BEGIN
    SELECT UserId FROM tblUser WHERE UserName = @UserName
END
GO
CREATE PROCEDURE UserAdd
    @FirstName nvarchar(50),
    @LastName nvarchar(50),
    @Email nvarchar(100),
    @EmployeeID nvarchar(50),
    @UserName nvarchar(50),
    @Password nvarchar(50),
    @Location nvarchar(50) = NULL,
    @Active bit = 1,
    @Position nvarchar(50) = NULL
AS
BEGIN
    INSERT INTO tblUser (FirstName, LastName, Email, EmployeeID, UserName, Password, Location, Position, Active)
    VALUES (@FirstName, @LastName, @Email, @EmployeeID, @UserName, @Password, @Location, @Position, @Active)
END
GO
CREATE PROCEDURE AutoAssign
    @Username nvarchar(50),
    @Compliant nvarchar(3) = 'No',
    @Score float = 0,
    @Completed nvarchar(50) = NULL,
    @ResetDate nvarchar(50) = NULL,
    @AssignBy nvarchar(50) = NULL,
    @AssignManagerId nvarchar(50) = NULL,
    @AssignDateTime datetime = NULL
AS
BEGIN
    EXEC AssignBulk NULL, @Username, @Compliant, @Score, @Completed, @ResetDate, @AssignBy, @AssignManagerId, @AssignDateTime
END
GO
CREATE PROCEDURE ManagerAdd
    @FirstName nvarchar(50),
    @LastName nvarchar(50),
    @Email nvarchar(100),
    @Phone nvarchar(50),
    @EmployeeID nvarchar(50),
    @Position nvarchar(50),
    @UserName nvarchar(50),
    @Password nvarchar(50),
    @Location nvarchar(50)
AS
BEGIN
    INSERT INTO tblManager (FirstName, LastName, Email, Phone, EmployeeID, Position, UserName, Password, Location)
    VALUES (@FirstName, @LastName, @Email, @Phone, @EmployeeID, @Position, @UserName, @Password, @Location)
END
GO
CREATE PROCEDURE AdminCountActive
AS
BEGIN
    SELECT COUNT(*) FROM tblUser WHERE Active = 1
END
GO
CREATE PROCEDURE AdminCountNonCompliant
AS
BEGIN
    SELECT COUNT(*) FROM tblUser u
    WHERE u.Active = 1
      AND EXISTS (SELECT 1 FROM Course c WHERE c.Username = u.UserName AND c.Compliant = 'No')
END
GO
CREATE PROCEDURE countActive
    @Location varchar(50)
AS
BEGIN
    SELECT COUNT(*) FROM tblUser WHERE Active = 1 AND Location = @Location
END
GO
CREATE PROCEDURE countNonCompliant
    @Location varchar(50)
AS
BEGIN
    SELECT COUNT(*) FROM tblUser u
    WHERE u.Active = 1 AND u.Location = @Location
      AND EXISTS (SELECT 1 FROM Course c WHERE c.Username = u.UserName AND c.Compliant = 'No')
END
GO
-- Procedures, Admin: course assignment and records (AssignCourse, Question/finalQuiz, EmployeeQuizRecords, Manager/AssignCourse/AssignCourses)
CREATE PROCEDURE AssignCourse
    @Username nvarchar(50),
    @CourseId int = NULL,
    @CourseName nvarchar(100) = NULL,
    @CourseCat nvarchar(50) = NULL,
    @Compliant nvarchar(3) = 'No',
    @Score float = 0,
    @Completed nvarchar(50) = NULL,
    @ResetDate nvarchar(50) = NULL,
    @AssignBy nvarchar(50) = NULL,
    @AssignManagerId nvarchar(50) = NULL,
    @AssignDateTime datetime = NULL
AS
BEGIN
    INSERT INTO Course (Username, CourseID, CourseName, CourseCat, Compliant, Score, Completed, ResetDate, AssignBy, AssignManagerId, AssignDateTime)
    SELECT @Username, t.CourseId, ISNULL(@CourseName, t.CourseName), ISNULL(@CourseCat, t.CourseCat), @Compliant, @Score, @Completed, @ResetDate,
           ISNULL(@AssignBy, 'ADMIN'), @AssignManagerId, ISNULL(@AssignDateTime, GETDATE())
    FROM tbCourse t
    WHERE t.CourseId = @CourseId
      AND NOT EXISTS (SELECT 1 FROM Course c WHERE c.Username = @Username AND c.CourseID = t.CourseId)
END
GO
CREATE PROCEDURE RemoveCourse
    @Username nvarchar(50),
    @CourseID int
AS
BEGIN
    DELETE FROM Course WHERE Username = @Username AND CourseID = @CourseID
END
GO
-- Procedures, Admin: reports and resets (CustomizeComplianceReport, ResetCourseA, countSafetyBlt)
CREATE PROCEDURE SelectIdNameFromCourse
AS
BEGIN
    SELECT CourseId, CourseName FROM tbCourse ORDER BY CourseName
END
GO
CREATE PROCEDURE SelectDistinctCategoryFromCourse
AS
BEGIN
    SELECT DISTINCT CourseCat AS Category FROM tbCourse ORDER BY Category
END
GO
CREATE PROCEDURE SelectIdNameFromUserWhereLocation
    @Location nvarchar(50)
AS
BEGIN
    SELECT UserName, CONCAT(FirstName, ' ', LastName) AS FullName
    FROM tblUser WHERE Location = @Location ORDER BY LastName, FirstName
END
GO
CREATE PROCEDURE SelectAllFromCourseWhereCondition
    @Condition nvarchar(max)
AS
BEGIN
    DECLARE @sql nvarchar(max) = CONCAT(
        'SELECT u.UserName, u.FirstName, u.LastName, u.Location, c.CourseId, c.CourseName, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate ',
        'FROM Course c JOIN tblUser u ON u.UserName = c.Username ',
        @Condition,
        ' ORDER BY u.UserName, c.CourseName')
    EXEC(@sql)
END
GO
CREATE PROCEDURE PRIBEVIO_RESETANDUSERSEARCHA
    @LastName nvarchar(50)
AS
BEGIN
    SELECT c.CourseID, c.Username, u.FirstName, u.LastName, u.Location, c.CourseName, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate
    FROM Course c JOIN tblUser u ON u.UserName = c.Username
    WHERE u.LastName LIKE CONCAT(@LastName, '%')
    ORDER BY c.Username, c.CourseName
END
GO
CREATE PROCEDURE safetybltcount
    @SafetyBlt varchar(50),
    @station varchar(50)
AS
BEGIN
    SELECT COUNT(DISTINCT s.Username)
    FROM SafetyBltRecords s JOIN tblUser u ON u.UserName = s.Username
    WHERE s.SafetyBlt = @SafetyBlt AND u.Location = @station AND u.Active = 1
END
GO
-- Procedures, Admin quizzes: the catalogue and its questions (Admin/FSSNEW/*)
CREATE PROCEDURE FSS_insert_quizdetail
    @CourseName nvarchar(100),
    @CourseCat nvarchar(50),
    @Qtime int
AS
BEGIN
    INSERT INTO tbCourse (CourseName, CourseCat, Qtime) VALUES (@CourseName, @CourseCat, @Qtime)
END
GO
CREATE PROCEDURE FSS_Manage_quiz
AS
BEGIN
    SELECT t.CourseCat, t.Qtime,
           (SELECT COUNT(*) FROM PRIBEVIO_Questions q WHERE q.Quiz_id = t.CourseId) AS TotalQuestion,
           t.CourseName, t.CourseId
    FROM tbCourse t ORDER BY t.CourseId
END
GO
CREATE PROCEDURE SelectQuizDetailWhereQuizId
    @QuizId int
AS
BEGIN
    SELECT CourseId, CourseName, CourseCat, Qtime FROM tbCourse WHERE CourseId = @QuizId
END
GO
CREATE PROCEDURE UpdateQuiz
    @CourseId int,
    @CourseName nvarchar(100),
    @CourseCat nvarchar(50),
    @Qtime int
AS
BEGIN
    UPDATE tbCourse SET CourseName = @CourseName, CourseCat = @CourseCat, Qtime = @Qtime WHERE CourseId = @CourseId
    UPDATE Course SET CourseName = @CourseName, CourseCat = @CourseCat WHERE CourseID = @CourseId
END
GO
CREATE PROCEDURE SelectAllFromQuestionWhereQuizId
    @QuizId int
AS
BEGIN
    SELECT id, Q_no, question AS Question_Name, Q_op1, Q_op2, Q_op3, Q_op4, Q_Ans, Question_Image
    FROM PRIBEVIO_Questions WHERE Quiz_id = @QuizId ORDER BY Q_no
END
GO
CREATE PROCEDURE FSS_Insert_Question_details1
    @Quiz_id int,
    @Question_name nvarchar(max),
    @Question_Image nvarchar(200) = NULL,
    @Q_op1 nvarchar(max),
    @Q_op2 nvarchar(max),
    @Q_op3 nvarchar(max) = NULL,
    @Q_op4 nvarchar(max) = NULL,
    @Q_Ans nvarchar(10),
    @Q_no int
AS
BEGIN
    INSERT INTO PRIBEVIO_Questions (Quiz_id, CreatedDate, Q_no, question, Q_op1, Q_op2, Q_op3, Q_Ans, Question_Image, Q_op4)
    VALUES (@Quiz_id, GETDATE(), @Q_no, @Question_name, @Q_op1, @Q_op2, @Q_op3, @Q_Ans, @Question_Image, @Q_op4)
END
GO
CREATE PROCEDURE SelectAllFromQuestionWhereQuestionId
    @QuestionId int
AS
BEGIN
    SELECT q.id, q.Quiz_id, t.CourseName, t.CourseCat, q.Q_no, q.question AS Question_Name,
           q.Q_op1, q.Q_op2, q.Q_op3, q.Q_op4, q.Q_Ans, q.Question_Image
    FROM PRIBEVIO_Questions q LEFT JOIN tbCourse t ON t.CourseId = q.Quiz_id
    WHERE q.id = @QuestionId
END
GO
CREATE PROCEDURE UpdateQuestion
    @QuestionId int,
    @Question_Name nvarchar(max),
    @Q_Op1 nvarchar(max),
    @Q_Op2 nvarchar(max),
    @Q_Op3 nvarchar(max) = NULL,
    @Q_Op4 nvarchar(max) = NULL,
    @Q_Ans nvarchar(10),
    @Question_Image nvarchar(200) = NULL
AS
BEGIN
    UPDATE PRIBEVIO_Questions
    SET question = @Question_Name, Q_op1 = @Q_Op1, Q_op2 = @Q_Op2, Q_op3 = @Q_Op3, Q_op4 = @Q_Op4,
        Q_Ans = @Q_Ans, Question_Image = @Question_Image
    WHERE id = @QuestionId
END
GO
-- Procedures, Manager: sign-in, profile, assignment, drill-down, reset (Managers_login, Profile, AssignCourse/*, UserCourseDetail, Reset)
CREATE PROCEDURE ManagerLogin
    @UserName nvarchar(50),
    @Password nvarchar(50)
AS
BEGIN
    SELECT ManagerId, UserName, FirstName, LastName, Email, EmployeeID, Location
    FROM tblManager WHERE UserName = @UserName AND Password = @Password
END
GO
CREATE PROCEDURE ManEmailUpdate
    @Email nvarchar(100),
    @EmployeeID nvarchar(50)
AS
BEGIN
    UPDATE tblManager SET Email = @Email WHERE EmployeeID = @EmployeeID
END
GO
CREATE PROCEDURE AssignCourse2
    @Username nvarchar(50),
    @CourseID int,
    @CourseName nvarchar(100) = NULL,
    @Compliant nvarchar(3) = 'No',
    @Score float = 0,
    @Completed nvarchar(50) = NULL,
    @ResetDate nvarchar(50) = NULL,
    @CourseCat nvarchar(50) = NULL,
    @MaterialName nvarchar(100) = NULL,
    @AssignDate datetime = NULL
AS
BEGIN
    INSERT INTO Course (Username, CourseID, CourseName, CourseCat, MaterialName, Compliant, Score, Completed, ResetDate, AssignBy, AssignManagerId, AssignDateTime)
    SELECT @Username, t.CourseId, ISNULL(@CourseName, t.CourseName), ISNULL(@CourseCat, t.CourseCat), @MaterialName, @Compliant, @Score,
           NULLIF(@Completed, '-'), @ResetDate, 'MANAGER', NULL, ISNULL(@AssignDate, GETDATE())
    FROM tbCourse t
    WHERE t.CourseId = @CourseID
      AND NOT EXISTS (SELECT 1 FROM Course c WHERE c.Username = @Username AND c.CourseID = t.CourseId)
END
GO
CREATE PROCEDURE AssignBulk
    @CourseCat nvarchar(50),
    @Username nvarchar(50),
    @Compliant nvarchar(3) = 'No',
    @Score float = 0,
    @Completed nvarchar(50) = NULL,
    @ResetDate nvarchar(50) = NULL,
    @AssignBy nvarchar(50) = NULL,
    @AssignManagerId nvarchar(50) = NULL,
    @AssignDateTime datetime = NULL
AS
BEGIN
    INSERT INTO Course (Username, CourseID, CourseName, CourseCat, Compliant, Score, Completed, ResetDate, AssignBy, AssignManagerId, AssignDateTime)
    SELECT @Username, t.CourseId, t.CourseName, t.CourseCat, @Compliant, @Score, @Completed, @ResetDate, @AssignBy, @AssignManagerId, ISNULL(@AssignDateTime, GETDATE())
    FROM tbCourse t
    WHERE (@CourseCat IS NULL OR t.CourseCat = @CourseCat)
      AND NOT EXISTS (SELECT 1 FROM Course c WHERE c.Username = @Username AND c.CourseID = t.CourseId)
END
GO
CREATE PROCEDURE sp_SelectUserCourseSummaryWhereUserNameAndCourseId
    @UserName nvarchar(50),
    @CourseId int
AS
BEGIN
    DECLARE @Attempt int
    SELECT @Attempt = MAX(Attempt) FROM PRIBEVIO_quiz_responses2 WHERE Username = @UserName AND quizid = @CourseId
    SELECT c.CourseName, c.Completed,
           (SELECT ISNULL(SUM(r.point), 0) FROM PRIBEVIO_quiz_responses2 r
            WHERE r.Username = @UserName AND r.quizid = @CourseId AND r.Attempt = @Attempt) AS TotalPoint,
           (SELECT COUNT(*) FROM PRIBEVIO_Questions q WHERE q.Quiz_id = @CourseId) AS TotalQuestion,
           c.Score
    FROM Course c WHERE c.Username = @UserName AND c.CourseID = @CourseId
END
GO
CREATE PROCEDURE sp_SeledtUserCourseDetailWhereUserNameAndCourseId
    @UserName nvarchar(50),
    @CourseId int
AS
BEGIN
    DECLARE @Attempt int
    SELECT @Attempt = MAX(Attempt) FROM PRIBEVIO_quiz_responses2 WHERE Username = @UserName AND quizid = @CourseId
    SELECT r.Attempt, r.Qno, q.question AS Question, r.Ans AS Answer,
           CASE q.Q_Ans WHEN 'A' THEN q.Q_op1 WHEN 'B' THEN q.Q_op2 WHEN 'C' THEN q.Q_op3 WHEN 'D' THEN q.Q_op4 END AS CorrectAnswer,
           r.point AS Point
    FROM PRIBEVIO_quiz_responses2 r LEFT JOIN PRIBEVIO_Questions q ON q.Quiz_id = r.quizid AND q.Q_no = r.Qno
    WHERE r.Username = @UserName AND r.quizid = @CourseId AND r.Attempt = @Attempt
    ORDER BY r.Qno
END
GO
CREATE PROCEDURE FSS_RESETANDUSERSEARCH3
    @Location nvarchar(50),
    @LastName nvarchar(50)
AS
BEGIN
    SELECT c.CourseID, c.Username, u.FirstName, u.LastName, u.Location, c.CourseName, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate
    FROM Course c JOIN tblUser u ON u.UserName = c.Username
    WHERE u.Location = @Location AND u.LastName LIKE CONCAT(@LastName, '%')
    ORDER BY c.Username, c.CourseName
END
GO
CREATE PROCEDURE FSS_ResetCourse
    @quizid int,
    @Username nvarchar(50),
    @CourseID int,
    @ResetDate nvarchar(50)
AS
BEGIN
    UPDATE Course SET Compliant = 'No', Score = 0, Completed = NULL, ResetDate = @ResetDate
    WHERE Username = @Username AND CourseID = @CourseID
    DELETE FROM PRIBEVIO_quiz_responses2 WHERE Username = @Username AND quizid = @quizid
END
GO
-- Procedures, Users: sign-in, session log, profile, course lists, sign-offs, the older quiz (Default, User.Master, UserProfile, dashboards, Sign_Here, viewData, takeQuiz)
CREATE PROCEDURE UserLogin
    @UserName nvarchar(50),
    @Password nvarchar(50)
AS
BEGIN
    SELECT UserId, UserName, FirstName, LastName, Email, EmployeeID, Location, Position
    FROM tblUser WHERE UserName = @UserName AND Password = @Password AND Active = 1
END
GO
CREATE PROCEDURE InsertUserSessionLog
    @UserName nvarchar(50)
AS
BEGIN
    INSERT INTO UserSessionLog (UserName, LoginDateTime) VALUES (@UserName, GETDATE())
    SELECT CONVERT(int, SCOPE_IDENTITY()) AS SessionId
END
GO
CREATE PROCEDURE UpdateUserSessionLog
    @SessionId int,
    @LogoutDateTime datetime
AS
BEGIN
    UPDATE UserSessionLog SET LogoutDateTime = @LogoutDateTime WHERE SessionId = @SessionId
END
GO
CREATE PROCEDURE EmailUpdate
    @Email nvarchar(100),
    @EmployeeID nvarchar(50)
AS
BEGIN
    UPDATE tblUser SET Email = @Email WHERE EmployeeID = @EmployeeID
END
GO
CREATE PROCEDURE PRIBEVIO_QuizList
    @Username nvarchar(50)
AS
BEGIN
    SELECT CourseID, CourseName, CourseCat, Score, Compliant, Completed, ResetDate
    FROM Course WHERE Username = @Username AND Compliant = 'Yes' ORDER BY CourseName
END
GO
CREATE PROCEDURE PRIBEVIO_QuizListNoneCompliant
    @Username nvarchar(50)
AS
BEGIN
    SELECT CourseID, CourseName, CourseCat, Score, Compliant, Completed, ResetDate
    FROM Course WHERE Username = @Username AND Compliant = 'No' ORDER BY CourseName
END
GO
CREATE PROCEDURE PRIBEVIO_QuizList2
    @Username nvarchar(50),
    @CourseCat nvarchar(50)
AS
BEGIN
    SELECT c.CourseID, c.CourseName, c.CourseCat, t.Qtime, c.Compliant, c.Score, c.Completed, c.ResetDate
    FROM Course c JOIN tbCourse t ON t.CourseId = c.CourseID
    WHERE c.Username = @Username AND c.CourseCat = @CourseCat ORDER BY c.CourseName
END
GO
CREATE PROCEDURE safetyBltRecord
    @Station nvarchar(50),
    @Name nvarchar(100),
    @SignName nvarchar(100),
    @Date datetime,
    @Username nvarchar(50),
    @SafetyBlt nvarchar(200)
AS
BEGIN
    INSERT INTO SafetyBltRecords (Station, Name, SignName, SignDate, Username, SafetyBlt)
    VALUES (@Station, @Name, @SignName, @Date, @Username, @SafetyBlt)
END
GO
CREATE PROCEDURE iSign
    @EmployeeID nvarchar(50),
    @FullName nvarchar(100)
AS
BEGIN
    INSERT INTO DocumentSign (EmployeeID, FullName, SignDate) VALUES (@EmployeeID, @FullName, GETDATE())
END
GO
CREATE PROCEDURE userAnswersResult
    @Username nvarchar(50),
    @Quid int,
    @QuizName nvarchar(100),
    @Date nvarchar(50),
    @Question nvarchar(max),
    @SelectedAnswer int,
    @CorrectAnswer nvarchar(max)
AS
BEGIN
    INSERT INTO new_userAnswers (Username, Quid, QuizName, [Date], Question, SelectedAnswer, CorrectAnswer)
    VALUES (@Username, @Quid, @QuizName, @Date, @Question, @SelectedAnswer, @CorrectAnswer)
END
GO
CREATE PROCEDURE finalAnswer
    @Username nvarchar(50),
    @Date nvarchar(50),
    @test nvarchar(100),
    @Score float,
    @totalPossibleScore int,
    @FinalScore decimal(10,2)
AS
BEGIN
    INSERT INTO new_results (Username, [Date], test, Score, totalPossibleScore, FinalScore)
    VALUES (@Username, @Date, @test, @Score, @totalPossibleScore, @FinalScore)
END
GO
CREATE PROCEDURE updateResult
    @Username nvarchar(50),
    @CourseName nvarchar(100),
    @Compliant nvarchar(3),
    @Score float,
    @Completed nvarchar(50),
    @ResetDate nvarchar(50)
AS
BEGIN
    UPDATE Course SET Compliant = @Compliant, Score = @Score, Completed = @Completed, ResetDate = @ResetDate
    WHERE Username = @Username AND CourseName = @CourseName
END
GO
-- Procedures, newQuiz: quiz header, quiz list, answers per attempt, result (Users/newQuiz/*)
CREATE PROCEDURE SelectAllFromAddCourseWhereId
    @CourseId int
AS
BEGIN
    SELECT CourseId, CourseName, CourseCat, Qtime FROM tbCourse WHERE CourseId = @CourseId
END
GO
CREATE PROCEDURE FSS_QuizList
    @Username nvarchar(50)
AS
BEGIN
    SELECT c.CourseID, c.CourseName, t.Qtime, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate
    FROM Course c JOIN tbCourse t ON t.CourseId = c.CourseID
    WHERE c.Username = @Username ORDER BY c.CourseName
END
GO
CREATE PROCEDURE PRIBEVIO_Insert_Quiz_respones2
    @quizid int,
    @Username nvarchar(50),
    @Qno int,
    @Ans nvarchar(max),
    @point int,
    @Qtime nvarchar(20),
    @leftTime nvarchar(20),
    @Attempt int
AS
BEGIN
    INSERT INTO PRIBEVIO_quiz_responses2 (quizid, Username, Qno, Ans, point, Qtime, leftTime, Attempt)
    VALUES (@quizid, @Username, @Qno, @Ans, @point, @Qtime, @leftTime, @Attempt)
END
GO
CREATE PROCEDURE PRIBEVIO_Insert_Quiz_respones3
    @quizid int,
    @Username nvarchar(50),
    @Qno int,
    @Ans nvarchar(max),
    @point int,
    @Qtime nvarchar(20),
    @leftTime nvarchar(20)
AS
BEGIN
    EXEC PRIBEVIO_Insert_Quiz_respones2 @quizid, @Username, @Qno, @Ans, @point, @Qtime, @leftTime, 2
END
GO
CREATE PROCEDURE PRIBEVIO_Insert_Quiz_respones4
    @quizid int,
    @Username nvarchar(50),
    @Qno int,
    @Ans nvarchar(max),
    @point int,
    @Qtime nvarchar(20),
    @leftTime nvarchar(20)
AS
BEGIN
    EXEC PRIBEVIO_Insert_Quiz_respones2 @quizid, @Username, @Qno, @Ans, @point, @Qtime, @leftTime, 3
END
GO
CREATE PROCEDURE FSS_Insert_Quiz_respones2
    @quizid int,
    @Username nvarchar(50),
    @Qno int,
    @Ans nvarchar(max),
    @point int,
    @Qtime nvarchar(20),
    @leftTime nvarchar(20),
    @Attempt int
AS
BEGIN
    EXEC PRIBEVIO_Insert_Quiz_respones2 @quizid, @Username, @Qno, @Ans, @point, @Qtime, @leftTime, @Attempt
END
GO
CREATE PROCEDURE FSS_Find_result_Sheet
    @quizid int,
    @Username nvarchar(50)
AS
BEGIN
    DECLARE @Attempt int
    SELECT @Attempt = MAX(Attempt) FROM PRIBEVIO_quiz_responses2 WHERE Username = @Username AND quizid = @quizid
    SELECT r.Qno, q.question AS Question, r.Ans AS Answer,
           CASE q.Q_Ans WHEN 'A' THEN q.Q_op1 WHEN 'B' THEN q.Q_op2 WHEN 'C' THEN q.Q_op3 WHEN 'D' THEN q.Q_op4 END AS CorrectAnswer,
           r.point AS Point
    FROM PRIBEVIO_quiz_responses2 r LEFT JOIN PRIBEVIO_Questions q ON q.Quiz_id = r.quizid AND q.Q_no = r.Qno
    WHERE r.Username = @Username AND r.quizid = @quizid AND r.Attempt = @Attempt
    ORDER BY r.Qno
END
GO
CREATE PROCEDURE updateResult2
    @Compliant nvarchar(3),
    @Score float,
    @Completed nvarchar(50),
    @ResetDate nvarchar(50),
    @Username nvarchar(50),
    @CourseID int
AS
BEGIN
    UPDATE Course SET Compliant = @Compliant, Score = @Score, Completed = @Completed, ResetDate = @ResetDate
    WHERE Username = @Username AND CourseID = @CourseID
END
GO
