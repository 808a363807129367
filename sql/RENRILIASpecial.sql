-- RENRILIASpecial: the tables and stored procedures that the classes of RENRILIA.Special.DataAccess
-- call. Run it inside a database named RENRILIASpecial; batches are separated by GO lines.
-- GetXByCondition takes a WHERE clause as its @Condition: that is its contract.

CREATE TABLE CKSBL (
	CKSBLID nvarchar(20) NOT NULL PRIMARY KEY,
	BLNo nvarchar(60) NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	Memo nvarchar(128) NULL,
	BranchID nvarchar(50) NULL,
	IsDelete bit NULL
)
GO

CREATE PROCEDURE GetCKSBLByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM CKSBL WHERE ' + @Condition)
GO

CREATE PROCEDURE GetCKSBLByCKSBLID
	@CKSBLID nvarchar(20)
AS
SELECT * FROM CKSBL WHERE CKSBLID = @CKSBLID
GO

CREATE PROCEDURE InsertCKSBL
	@CKSBLID nvarchar(20),
	@BLNo nvarchar(60),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@Memo nvarchar(128),
	@BranchID nvarchar(50),
	@IsDelete bit
AS
INSERT INTO CKSBL (CKSBLID, BLNo, Creator, CreateDate, Memo, BranchID, IsDelete)
VALUES (@CKSBLID, @BLNo, @Creator, @CreateDate, @Memo, @BranchID, @IsDelete)
GO

CREATE PROCEDURE UpdateCKSBL
	@CKSBLID nvarchar(20),
	@BLNo nvarchar(60),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@Memo nvarchar(128),
	@BranchID nvarchar(50),
	@IsDelete bit
AS
UPDATE CKSBL SET
	BLNo = @BLNo,
	Creator = @Creator,
	CreateDate = @CreateDate,
	Memo = @Memo,
	BranchID = @BranchID,
	IsDelete = @IsDelete
WHERE CKSBLID = @CKSBLID
GO

CREATE PROCEDURE DeleteCKSBL
	@CKSBLID nvarchar(20)
AS
DELETE FROM CKSBL WHERE CKSBLID = @CKSBLID
GO

CREATE TABLE QUALAROFreight (
	QUALAROFreightID nvarchar(20) NOT NULL PRIMARY KEY,
	MoneyTypeID nvarchar(20) NULL,
	Freight20 decimal(18, 2) NULL,
	Freight40 decimal(18, 2) NULL,
	FreightHQ decimal(18, 2) NULL,
	Freight45 decimal(18, 2) NULL,
	AddOnFee nvarchar(128) NULL,
	Profit decimal(18, 2) NULL,
	CarrierID nvarchar(20) NULL,
	CargoID nvarchar(20) NULL,
	POL nvarchar(20) NULL,
	POD nvarchar(20) NULL,
	TransferPort nvarchar(20) NULL,
	ClosingWeek nvarchar(60) NULL,
	TransitTime nvarchar(60) NULL,
	DeliveryWeek nvarchar(60) NULL,
	FreightDesc nvarchar(128) NULL,
	EffDate smalldatetime NULL,
	ExpDate smalldatetime NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	UpdateID nvarchar(20) NULL,
	UpdateDate smalldatetime NULL,
	Memo nvarchar(4000) NULL
)
GO

CREATE PROCEDURE GetQUALAROFreightByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROFreight WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROFreightByConditionTop
	@Condition nvarchar(2048)
AS
EXEC('SELECT TOP 10 * FROM QUALAROFreight WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROFreightByQUALAROFreightID
	@QUALAROFreightID nvarchar(20)
AS
SELECT * FROM QUALAROFreight WHERE QUALAROFreightID = @QUALAROFreightID
GO

CREATE PROCEDURE InsertQUALAROFreight
	@QUALAROFreightID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Freight20 decimal(18, 2),
	@Freight40 decimal(18, 2),
	@FreightHQ decimal(18, 2),
	@Freight45 decimal(18, 2),
	@AddOnFee nvarchar(128),
	@Profit decimal(18, 2),
	@CarrierID nvarchar(20),
	@CargoID nvarchar(20),
	@POL nvarchar(20),
	@POD nvarchar(20),
	@TransferPort nvarchar(20),
	@ClosingWeek nvarchar(60),
	@TransitTime nvarchar(60),
	@DeliveryWeek nvarchar(60),
	@FreightDesc nvarchar(128),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@Memo nvarchar(4000)
AS
INSERT INTO QUALAROFreight (QUALAROFreightID, MoneyTypeID, Freight20, Freight40, FreightHQ, Freight45, AddOnFee, Profit, CarrierID, CargoID, POL, POD, TransferPort, ClosingWeek, TransitTime, DeliveryWeek, FreightDesc, EffDate, ExpDate, Creator, CreateDate, UpdateID, UpdateDate, Memo)
VALUES (@QUALAROFreightID, @MoneyTypeID, @Freight20, @Freight40, @FreightHQ, @Freight45, @AddOnFee, @Profit, @CarrierID, @CargoID, @POL, @POD, @TransferPort, @ClosingWeek, @TransitTime, @DeliveryWeek, @FreightDesc, @EffDate, @ExpDate, @Creator, @CreateDate, @UpdateID, @UpdateDate, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROFreight
	@QUALAROFreightID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Freight20 decimal(18, 2),
	@Freight40 decimal(18, 2),
	@FreightHQ decimal(18, 2),
	@Freight45 decimal(18, 2),
	@AddOnFee nvarchar(128),
	@Profit decimal(18, 2),
	@CarrierID nvarchar(20),
	@CargoID nvarchar(20),
	@POL nvarchar(20),
	@POD nvarchar(20),
	@TransferPort nvarchar(20),
	@ClosingWeek nvarchar(60),
	@TransitTime nvarchar(60),
	@DeliveryWeek nvarchar(60),
	@FreightDesc nvarchar(128),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@Memo nvarchar(4000)
AS
UPDATE QUALAROFreight SET
	MoneyTypeID = @MoneyTypeID,
	Freight20 = @Freight20,
	Freight40 = @Freight40,
	FreightHQ = @FreightHQ,
	Freight45 = @Freight45,
	AddOnFee = @AddOnFee,
	Profit = @Profit,
	CarrierID = @CarrierID,
	CargoID = @CargoID,
	POL = @POL,
	POD = @POD,
	TransferPort = @TransferPort,
	ClosingWeek = @ClosingWeek,
	TransitTime = @TransitTime,
	DeliveryWeek = @DeliveryWeek,
	FreightDesc = @FreightDesc,
	EffDate = @EffDate,
	ExpDate = @ExpDate,
	Creator = @Creator,
	CreateDate = @CreateDate,
	UpdateID = @UpdateID,
	UpdateDate = @UpdateDate,
	Memo = @Memo
WHERE QUALAROFreightID = @QUALAROFreightID
GO

CREATE PROCEDURE DeleteQUALAROFreight
	@QUALAROFreightID nvarchar(20)
AS
DELETE FROM QUALAROFreight WHERE QUALAROFreightID = @QUALAROFreightID
GO

CREATE TABLE QUALAROJobFeeConfig (
	QUALAROJobFeeConfigID nvarchar(20) NOT NULL PRIMARY KEY,
	BalanceDirectionID nvarchar(20) NULL,
	FeeTypeID nvarchar(20) NULL,
	CoagentID nvarchar(20) NULL,
	MoneyTypeID nvarchar(20) NULL,
	Amount20 decimal(18, 2) NULL,
	Amount40 decimal(18, 2) NULL,
	Amount40HQ decimal(18, 2) NULL,
	Amount45 decimal(18, 2) NULL,
	POL nvarchar(20) NULL,
	IsTransfer bit NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROJobFeeConfigByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROJobFeeConfig WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROJobFeeConfigByQUALAROJobFeeConfigID
	@QUALAROJobFeeConfigID nvarchar(20)
AS
SELECT * FROM QUALAROJobFeeConfig WHERE QUALAROJobFeeConfigID = @QUALAROJobFeeConfigID
GO

CREATE PROCEDURE InsertQUALAROJobFeeConfig
	@QUALAROJobFeeConfigID nvarchar(20),
	@BalanceDirectionID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@CoagentID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@POL nvarchar(20),
	@IsTransfer bit,
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROJobFeeConfig (QUALAROJobFeeConfigID, BalanceDirectionID, FeeTypeID, CoagentID, MoneyTypeID, Amount20, Amount40, Amount40HQ, Amount45, POL, IsTransfer, Memo)
VALUES (@QUALAROJobFeeConfigID, @BalanceDirectionID, @FeeTypeID, @CoagentID, @MoneyTypeID, @Amount20, @Amount40, @Amount40HQ, @Amount45, @POL, @IsTransfer, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROJobFeeConfig
	@QUALAROJobFeeConfigID nvarchar(20),
	@BalanceDirectionID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@CoagentID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@POL nvarchar(20),
	@IsTransfer bit,
	@Memo nvarchar(128)
AS
UPDATE QUALAROJobFeeConfig SET
	BalanceDirectionID = @BalanceDirectionID,
	FeeTypeID = @FeeTypeID,
	CoagentID = @CoagentID,
	MoneyTypeID = @MoneyTypeID,
	Amount20 = @Amount20,
	Amount40 = @Amount40,
	Amount40HQ = @Amount40HQ,
	Amount45 = @Amount45,
	POL = @POL,
	IsTransfer = @IsTransfer,
	Memo = @Memo
WHERE QUALAROJobFeeConfigID = @QUALAROJobFeeConfigID
GO

CREATE PROCEDURE DeleteQUALAROJobFeeConfig
	@QUALAROJobFeeConfigID nvarchar(20)
AS
DELETE FROM QUALAROJobFeeConfig WHERE QUALAROJobFeeConfigID = @QUALAROJobFeeConfigID
GO

CREATE TABLE QUALAROQuoteDetail (
	QUALAROQuoteDetailID nvarchar(20) NOT NULL PRIMARY KEY,
	QUALAROQuoteID nvarchar(20) NULL,
	FeeTypeID nvarchar(20) NULL,
	MoneyTypeID nvarchar(20) NULL,
	Amount20 decimal(18, 2) NULL,
	Amount40 decimal(18, 2) NULL,
	Amount40HQ decimal(18, 2) NULL,
	Amount45 decimal(18, 2) NULL,
	FeeDesc nvarchar(128) NULL,
	Profit20 decimal(18, 2) NULL,
	Profit40 decimal(18, 2) NULL,
	Profit40HQ decimal(18, 2) NULL,
	Profit45 decimal(18, 2) NULL,
	QUALAROFreightID nvarchar(20) NULL,
	QUALAROSupplierDetailID nvarchar(20) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROQuoteDetailByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROQuoteDetail WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROQuoteDetailByQUALAROQuoteDetailID
	@QUALAROQuoteDetailID nvarchar(20)
AS
SELECT * FROM QUALAROQuoteDetail WHERE QUALAROQuoteDetailID = @QUALAROQuoteDetailID
GO

CREATE PROCEDURE InsertQUALAROQuoteDetail
	@QUALAROQuoteDetailID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@FeeDesc nvarchar(128),
	@Profit20 decimal(18, 2),
	@Profit40 decimal(18, 2),
	@Profit40HQ decimal(18, 2),
	@Profit45 decimal(18, 2),
	@QUALAROFreightID nvarchar(20),
	@QUALAROSupplierDetailID nvarchar(20),
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROQuoteDetail (QUALAROQuoteDetailID, QUALAROQuoteID, FeeTypeID, MoneyTypeID, Amount20, Amount40, Amount40HQ, Amount45, FeeDesc, Profit20, Profit40, Profit40HQ, Profit45, QUALAROFreightID, QUALAROSupplierDetailID, Memo)
VALUES (@QUALAROQuoteDetailID, @QUALAROQuoteID, @FeeTypeID, @MoneyTypeID, @Amount20, @Amount40, @Amount40HQ, @Amount45, @FeeDesc, @Profit20, @Profit40, @Profit40HQ, @Profit45, @QUALAROFreightID, @QUALAROSupplierDetailID, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROQuoteDetail
	@QUALAROQuoteDetailID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@FeeDesc nvarchar(128),
	@Profit20 decimal(18, 2),
	@Profit40 decimal(18, 2),
	@Profit40HQ decimal(18, 2),
	@Profit45 decimal(18, 2),
	@QUALAROFreightID nvarchar(20),
	@QUALAROSupplierDetailID nvarchar(20),
	@Memo nvarchar(128)
AS
UPDATE QUALAROQuoteDetail SET
	QUALAROQuoteID = @QUALAROQuoteID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount20 = @Amount20,
	Amount40 = @Amount40,
	Amount40HQ = @Amount40HQ,
	Amount45 = @Amount45,
	FeeDesc = @FeeDesc,
	Profit20 = @Profit20,
	Profit40 = @Profit40,
	Profit40HQ = @Profit40HQ,
	Profit45 = @Profit45,
	QUALAROFreightID = @QUALAROFreightID,
	QUALAROSupplierDetailID = @QUALAROSupplierDetailID,
	Memo = @Memo
WHERE QUALAROQuoteDetailID = @QUALAROQuoteDetailID
GO

CREATE PROCEDURE DeleteQUALAROQuoteDetail
	@QUALAROQuoteDetailID nvarchar(20)
AS
DELETE FROM QUALAROQuoteDetail WHERE QUALAROQuoteDetailID = @QUALAROQuoteDetailID
GO

CREATE TABLE QUALAROQuoteDiscount (
	QUALAROQuoteDiscountID nvarchar(20) NOT NULL PRIMARY KEY,
	QUALAROQuoteID nvarchar(20) NULL,
	ApplyID nvarchar(20) NULL,
	ApplyDate smalldatetime NULL,
	ApplyAuditID nvarchar(20) NULL,
	ApplyAuditDate smalldatetime NULL,
	ApplyAmount20 decimal(18, 2) NULL,
	ApplyAmount40 decimal(18, 2) NULL,
	ApplyAmount40HQ decimal(18, 2) NULL,
	ApplyAmount45 decimal(18, 2) NULL,
	QUALAROQuoteDiscountResultID nvarchar(20) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROQuoteDiscountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROQuoteDiscount WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROQuoteDiscountByQUALAROQuoteDiscountID
	@QUALAROQuoteDiscountID nvarchar(20)
AS
SELECT * FROM QUALAROQuoteDiscount WHERE QUALAROQuoteDiscountID = @QUALAROQuoteDiscountID
GO

CREATE PROCEDURE InsertQUALAROQuoteDiscount
	@QUALAROQuoteDiscountID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@ApplyID nvarchar(20),
	@ApplyDate smalldatetime,
	@ApplyAuditID nvarchar(20),
	@ApplyAuditDate smalldatetime,
	@ApplyAmount20 decimal(18, 2),
	@ApplyAmount40 decimal(18, 2),
	@ApplyAmount40HQ decimal(18, 2),
	@ApplyAmount45 decimal(18, 2),
	@QUALAROQuoteDiscountResultID nvarchar(20),
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROQuoteDiscount (QUALAROQuoteDiscountID, QUALAROQuoteID, ApplyID, ApplyDate, ApplyAuditID, ApplyAuditDate, ApplyAmount20, ApplyAmount40, ApplyAmount40HQ, ApplyAmount45, QUALAROQuoteDiscountResultID, Memo)
VALUES (@QUALAROQuoteDiscountID, @QUALAROQuoteID, @ApplyID, @ApplyDate, @ApplyAuditID, @ApplyAuditDate, @ApplyAmount20, @ApplyAmount40, @ApplyAmount40HQ, @ApplyAmount45, @QUALAROQuoteDiscountResultID, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROQuoteDiscount
	@QUALAROQuoteDiscountID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@ApplyID nvarchar(20),
	@ApplyDate smalldatetime,
	@ApplyAuditID nvarchar(20),
	@ApplyAuditDate smalldatetime,
	@ApplyAmount20 decimal(18, 2),
	@ApplyAmount40 decimal(18, 2),
	@ApplyAmount40HQ decimal(18, 2),
	@ApplyAmount45 decimal(18, 2),
	@QUALAROQuoteDiscountResultID nvarchar(20),
	@Memo nvarchar(128)
AS
UPDATE QUALAROQuoteDiscount SET
	QUALAROQuoteID = @QUALAROQuoteID,
	ApplyID = @ApplyID,
	ApplyDate = @ApplyDate,
	ApplyAuditID = @ApplyAuditID,
	ApplyAuditDate = @ApplyAuditDate,
	ApplyAmount20 = @ApplyAmount20,
	ApplyAmount40 = @ApplyAmount40,
	ApplyAmount40HQ = @ApplyAmount40HQ,
	ApplyAmount45 = @ApplyAmount45,
	QUALAROQuoteDiscountResultID = @QUALAROQuoteDiscountResultID,
	Memo = @Memo
WHERE QUALAROQuoteDiscountID = @QUALAROQuoteDiscountID
GO

CREATE PROCEDURE DeleteQUALAROQuoteDiscount
	@QUALAROQuoteDiscountID nvarchar(20)
AS
DELETE FROM QUALAROQuoteDiscount WHERE QUALAROQuoteDiscountID = @QUALAROQuoteDiscountID
GO

CREATE TABLE QUALAROQuoteXinDiscount (
	QUALAROQuoteXinDiscountID nvarchar(20) NOT NULL PRIMARY KEY,
	QUALAROQuoteID nvarchar(20) NULL,
	CoagentID nvarchar(10) NULL,
	FeeTypeID nvarchar(10) NULL,
	MoneyTypeID nvarchar(10) NULL,
	UnitPrice decimal(18, 2) NULL,
	UnitNumber decimal(18, 2) NULL,
	Amount decimal(18, 2) NULL,
	Memo nvarchar(128) NULL,
	UpdateDate smalldatetime NULL,
	ToDate nvarchar(128) NULL,
	FromDate nvarchar(128) NULL,
	IsExp nvarchar(50) NULL,
	BalanceDirectionID nvarchar(10) NULL
)
GO

CREATE PROCEDURE GetQUALAROQuoteXinDiscountByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROQuoteXinDiscount WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountID
	@QUALAROQuoteXinDiscountID nvarchar(20)
AS
SELECT * FROM QUALAROQuoteXinDiscount WHERE QUALAROQuoteXinDiscountID = @QUALAROQuoteXinDiscountID
GO

CREATE PROCEDURE InsertQUALAROQuoteXinDiscount
	@QUALAROQuoteXinDiscountID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@UnitPrice decimal(18, 2),
	@UnitNumber decimal(18, 2),
	@Amount decimal(18, 2),
	@Memo nvarchar(128),
	@UpdateDate smalldatetime,
	@ToDate nvarchar(128),
	@FromDate nvarchar(128),
	@IsExp nvarchar(50),
	@BalanceDirectionID nvarchar(10)
AS
INSERT INTO QUALAROQuoteXinDiscount (QUALAROQuoteXinDiscountID, QUALAROQuoteID, CoagentID, FeeTypeID, MoneyTypeID, UnitPrice, UnitNumber, Amount, Memo, UpdateDate, ToDate, FromDate, IsExp, BalanceDirectionID)
VALUES (@QUALAROQuoteXinDiscountID, @QUALAROQuoteID, @CoagentID, @FeeTypeID, @MoneyTypeID, @UnitPrice, @UnitNumber, @Amount, @Memo, @UpdateDate, @ToDate, @FromDate, @IsExp, @BalanceDirectionID)
GO

CREATE PROCEDURE UpdateQUALAROQuoteXinDiscount
	@QUALAROQuoteXinDiscountID nvarchar(20),
	@QUALAROQuoteID nvarchar(20),
	@CoagentID nvarchar(10),
	@FeeTypeID nvarchar(10),
	@MoneyTypeID nvarchar(10),
	@UnitPrice decimal(18, 2),
	@UnitNumber decimal(18, 2),
	@Amount decimal(18, 2),
	@Memo nvarchar(128),
	@UpdateDate smalldatetime,
	@ToDate nvarchar(128),
	@FromDate nvarchar(128),
	@IsExp nvarchar(50),
	@BalanceDirectionID nvarchar(10)
AS
UPDATE QUALAROQuoteXinDiscount SET
	QUALAROQuoteID = @QUALAROQuoteID,
	CoagentID = @CoagentID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	UnitPrice = @UnitPrice,
	UnitNumber = @UnitNumber,
	Amount = @Amount,
	Memo = @Memo,
	UpdateDate = @UpdateDate,
	ToDate = @ToDate,
	FromDate = @FromDate,
	IsExp = @IsExp,
	BalanceDirectionID = @BalanceDirectionID
WHERE QUALAROQuoteXinDiscountID = @QUALAROQuoteXinDiscountID
GO

CREATE PROCEDURE DeleteQUALAROQuoteXinDiscount
	@QUALAROQuoteXinDiscountID nvarchar(20)
AS
DELETE FROM QUALAROQuoteXinDiscount WHERE QUALAROQuoteXinDiscountID = @QUALAROQuoteXinDiscountID
GO

CREATE TABLE QUALAROQuote (
	QUALAROQuoteID nvarchar(20) NOT NULL PRIMARY KEY,
	CustomerID nvarchar(20) NULL,
	CustomerContact nvarchar(60) NULL,
	POD nvarchar(20) NULL,
	POL nvarchar(20) NULL,
	QUALARODatetime smalldatetime NULL,
	TransitItemID nvarchar(20) NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	UpdateID nvarchar(20) NULL,
	UpdateDate smalldatetime NULL,
	QualaroStatus nvarchar(20) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROQuoteByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROQuote WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROQuoteByConditionTop
	@Condition nvarchar(2048)
AS
EXEC('SELECT TOP 10 * FROM QUALAROQuote WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROQuoteByQUALAROQuoteID
	@QUALAROQuoteID nvarchar(20)
AS
SELECT * FROM QUALAROQuote WHERE QUALAROQuoteID = @QUALAROQuoteID
GO

CREATE PROCEDURE InsertQUALAROQuote
	@QUALAROQuoteID nvarchar(20),
	@CustomerID nvarchar(20),
	@CustomerContact nvarchar(60),
	@POD nvarchar(20),
	@POL nvarchar(20),
	@QUALARODatetime smalldatetime,
	@TransitItemID nvarchar(20),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@QualaroStatus nvarchar(20),
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROQuote (QUALAROQuoteID, CustomerID, CustomerContact, POD, POL, QUALARODatetime, TransitItemID, Creator, CreateDate, UpdateID, UpdateDate, QualaroStatus, Memo)
VALUES (@QUALAROQuoteID, @CustomerID, @CustomerContact, @POD, @POL, @QUALARODatetime, @TransitItemID, @Creator, @CreateDate, @UpdateID, @UpdateDate, @QualaroStatus, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROQuote
	@QUALAROQuoteID nvarchar(20),
	@CustomerID nvarchar(20),
	@CustomerContact nvarchar(60),
	@POD nvarchar(20),
	@POL nvarchar(20),
	@QUALARODatetime smalldatetime,
	@TransitItemID nvarchar(20),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@QualaroStatus nvarchar(20),
	@Memo nvarchar(128)
AS
UPDATE QUALAROQuote SET
	CustomerID = @CustomerID,
	CustomerContact = @CustomerContact,
	POD = @POD,
	POL = @POL,
	QUALARODatetime = @QUALARODatetime,
	TransitItemID = @TransitItemID,
	Creator = @Creator,
	CreateDate = @CreateDate,
	UpdateID = @UpdateID,
	UpdateDate = @UpdateDate,
	QualaroStatus = @QualaroStatus,
	Memo = @Memo
WHERE QUALAROQuoteID = @QUALAROQuoteID
GO

CREATE PROCEDURE DeleteQUALAROQuote
	@QUALAROQuoteID nvarchar(20)
AS
DELETE FROM QUALAROQuote WHERE QUALAROQuoteID = @QUALAROQuoteID
GO

CREATE TABLE QUALAROSupplierContract (
	QUALAROSupplierContractID nvarchar(20) NOT NULL PRIMARY KEY,
	QUALAROSupplierID nvarchar(20) NULL,
	FileName nvarchar(60) NULL,
	ContractContent image NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROSupplierContractByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROSupplierContract WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROSupplierContractByQUALAROSupplierContractID
	@QUALAROSupplierContractID nvarchar(20)
AS
SELECT * FROM QUALAROSupplierContract WHERE QUALAROSupplierContractID = @QUALAROSupplierContractID
GO

CREATE PROCEDURE InsertQUALAROSupplierContract
	@QUALAROSupplierContractID nvarchar(20),
	@QUALAROSupplierID nvarchar(20),
	@FileName nvarchar(60),
	@ContractContent image,
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROSupplierContract (QUALAROSupplierContractID, QUALAROSupplierID, FileName, ContractContent, Memo)
VALUES (@QUALAROSupplierContractID, @QUALAROSupplierID, @FileName, @ContractContent, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROSupplierContract
	@QUALAROSupplierContractID nvarchar(20),
	@QUALAROSupplierID nvarchar(20),
	@FileName nvarchar(60),
	@ContractContent image,
	@Memo nvarchar(128)
AS
UPDATE QUALAROSupplierContract SET
	QUALAROSupplierID = @QUALAROSupplierID,
	FileName = @FileName,
	ContractContent = @ContractContent,
	Memo = @Memo
WHERE QUALAROSupplierContractID = @QUALAROSupplierContractID
GO

CREATE PROCEDURE DeleteQUALAROSupplierContract
	@QUALAROSupplierContractID nvarchar(20)
AS
DELETE FROM QUALAROSupplierContract WHERE QUALAROSupplierContractID = @QUALAROSupplierContractID
GO

CREATE TABLE QUALAROSupplierDetail (
	QUALAROSupplierDetailID nvarchar(20) NOT NULL PRIMARY KEY,
	QUALAROSupplierID nvarchar(20) NULL,
	QUALAROSupplierDetailCatalogID nvarchar(20) NULL,
	FeeTypeID nvarchar(20) NULL,
	MoneyTypeID nvarchar(20) NULL,
	Amount20 decimal(18, 2) NULL,
	Amount40 decimal(18, 2) NULL,
	Amount40HQ decimal(18, 2) NULL,
	Amount45 decimal(18, 2) NULL,
	FeeDesc nvarchar(128) NULL,
	Profit decimal(18, 2) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROSupplierDetailByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROSupplierDetail WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROSupplierDetailByQUALAROSupplierDetailID
	@QUALAROSupplierDetailID nvarchar(20)
AS
SELECT * FROM QUALAROSupplierDetail WHERE QUALAROSupplierDetailID = @QUALAROSupplierDetailID
GO

CREATE PROCEDURE InsertQUALAROSupplierDetail
	@QUALAROSupplierDetailID nvarchar(20),
	@QUALAROSupplierID nvarchar(20),
	@QUALAROSupplierDetailCatalogID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@FeeDesc nvarchar(128),
	@Profit decimal(18, 2),
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROSupplierDetail (QUALAROSupplierDetailID, QUALAROSupplierID, QUALAROSupplierDetailCatalogID, FeeTypeID, MoneyTypeID, Amount20, Amount40, Amount40HQ, Amount45, FeeDesc, Profit, Memo)
VALUES (@QUALAROSupplierDetailID, @QUALAROSupplierID, @QUALAROSupplierDetailCatalogID, @FeeTypeID, @MoneyTypeID, @Amount20, @Amount40, @Amount40HQ, @Amount45, @FeeDesc, @Profit, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROSupplierDetail
	@QUALAROSupplierDetailID nvarchar(20),
	@QUALAROSupplierID nvarchar(20),
	@QUALAROSupplierDetailCatalogID nvarchar(20),
	@FeeTypeID nvarchar(20),
	@MoneyTypeID nvarchar(20),
	@Amount20 decimal(18, 2),
	@Amount40 decimal(18, 2),
	@Amount40HQ decimal(18, 2),
	@Amount45 decimal(18, 2),
	@FeeDesc nvarchar(128),
	@Profit decimal(18, 2),
	@Memo nvarchar(128)
AS
UPDATE QUALAROSupplierDetail SET
	QUALAROSupplierID = @QUALAROSupplierID,
	QUALAROSupplierDetailCatalogID = @QUALAROSupplierDetailCatalogID,
	FeeTypeID = @FeeTypeID,
	MoneyTypeID = @MoneyTypeID,
	Amount20 = @Amount20,
	Amount40 = @Amount40,
	Amount40HQ = @Amount40HQ,
	Amount45 = @Amount45,
	FeeDesc = @FeeDesc,
	Profit = @Profit,
	Memo = @Memo
WHERE QUALAROSupplierDetailID = @QUALAROSupplierDetailID
GO

CREATE PROCEDURE DeleteQUALAROSupplierDetail
	@QUALAROSupplierDetailID nvarchar(20)
AS
DELETE FROM QUALAROSupplierDetail WHERE QUALAROSupplierDetailID = @QUALAROSupplierDetailID
GO

CREATE TABLE QUALAROSupplier (
	QUALAROSupplierID nvarchar(20) NOT NULL PRIMARY KEY,
	CoagentID nvarchar(20) NULL,
	EffDate smalldatetime NULL,
	ExpDate smalldatetime NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	UpdateID nvarchar(20) NULL,
	UpdateDate smalldatetime NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROSupplierByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROSupplier WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROSupplierByQUALAROSupplierID
	@QUALAROSupplierID nvarchar(20)
AS
SELECT * FROM QUALAROSupplier WHERE QUALAROSupplierID = @QUALAROSupplierID
GO

CREATE PROCEDURE InsertQUALAROSupplier
	@QUALAROSupplierID nvarchar(20),
	@CoagentID nvarchar(20),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROSupplier (QUALAROSupplierID, CoagentID, EffDate, ExpDate, Creator, CreateDate, UpdateID, UpdateDate, Memo)
VALUES (@QUALAROSupplierID, @CoagentID, @EffDate, @ExpDate, @Creator, @CreateDate, @UpdateID, @UpdateDate, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROSupplier
	@QUALAROSupplierID nvarchar(20),
	@CoagentID nvarchar(20),
	@EffDate smalldatetime,
	@ExpDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateDate smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE QUALAROSupplier SET
	CoagentID = @CoagentID,
	EffDate = @EffDate,
	ExpDate = @ExpDate,
	Creator = @Creator,
	CreateDate = @CreateDate,
	UpdateID = @UpdateID,
	UpdateDate = @UpdateDate,
	Memo = @Memo
WHERE QUALAROSupplierID = @QUALAROSupplierID
GO

CREATE PROCEDURE DeleteQUALAROSupplier
	@QUALAROSupplierID nvarchar(20)
AS
DELETE FROM QUALAROSupplier WHERE QUALAROSupplierID = @QUALAROSupplierID
GO

CREATE TABLE QUALAROTaxInvoice (
	QUALAROTaxInvoiceID nvarchar(20) NOT NULL PRIMARY KEY,
	TaxInvoiceNo nvarchar(60) NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROTaxInvoiceByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROTaxInvoice WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROTaxInvoiceByQUALAROTaxInvoiceID
	@QUALAROTaxInvoiceID nvarchar(20)
AS
SELECT * FROM QUALAROTaxInvoice WHERE QUALAROTaxInvoiceID = @QUALAROTaxInvoiceID
GO

CREATE PROCEDURE InsertQUALAROTaxInvoice
	@QUALAROTaxInvoiceID nvarchar(20),
	@TaxInvoiceNo nvarchar(60),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROTaxInvoice (QUALAROTaxInvoiceID, TaxInvoiceNo, Creator, CreateDate, Memo)
VALUES (@QUALAROTaxInvoiceID, @TaxInvoiceNo, @Creator, @CreateDate, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROTaxInvoice
	@QUALAROTaxInvoiceID nvarchar(20),
	@TaxInvoiceNo nvarchar(60),
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE QUALAROTaxInvoice SET
	TaxInvoiceNo = @TaxInvoiceNo,
	Creator = @Creator,
	CreateDate = @CreateDate,
	Memo = @Memo
WHERE QUALAROTaxInvoiceID = @QUALAROTaxInvoiceID
GO

CREATE PROCEDURE DeleteQUALAROTaxInvoice
	@QUALAROTaxInvoiceID nvarchar(20)
AS
DELETE FROM QUALAROTaxInvoice WHERE QUALAROTaxInvoiceID = @QUALAROTaxInvoiceID
GO

CREATE TABLE QUALAROVesselSchedule (
	QUALAROVesselScheduleID nvarchar(20) NOT NULL PRIMARY KEY,
	Vessel nvarchar(60) NULL,
	Voyage nvarchar(60) NULL,
	POD nvarchar(20) NULL,
	ETD smalldatetime NULL,
	ETA smalldatetime NULL,
	CLSDate smalldatetime NULL,
	Creator nvarchar(20) NULL,
	CreateDate smalldatetime NULL,
	UpdateID nvarchar(20) NULL,
	UpdateTime smalldatetime NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetQUALAROVesselScheduleByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM QUALAROVesselSchedule WHERE ' + @Condition)
GO

CREATE PROCEDURE GetQUALAROVesselScheduleByQUALAROVesselScheduleID
	@QUALAROVesselScheduleID nvarchar(20)
AS
SELECT * FROM QUALAROVesselSchedule WHERE QUALAROVesselScheduleID = @QUALAROVesselScheduleID
GO

CREATE PROCEDURE InsertQUALAROVesselSchedule
	@QUALAROVesselScheduleID nvarchar(20),
	@Vessel nvarchar(60),
	@Voyage nvarchar(60),
	@POD nvarchar(20),
	@ETD smalldatetime,
	@ETA smalldatetime,
	@CLSDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateTime smalldatetime,
	@Memo nvarchar(128)
AS
INSERT INTO QUALAROVesselSchedule (QUALAROVesselScheduleID, Vessel, Voyage, POD, ETD, ETA, CLSDate, Creator, CreateDate, UpdateID, UpdateTime, Memo)
VALUES (@QUALAROVesselScheduleID, @Vessel, @Voyage, @POD, @ETD, @ETA, @CLSDate, @Creator, @CreateDate, @UpdateID, @UpdateTime, @Memo)
GO

CREATE PROCEDURE UpdateQUALAROVesselSchedule
	@QUALAROVesselScheduleID nvarchar(20),
	@Vessel nvarchar(60),
	@Voyage nvarchar(60),
	@POD nvarchar(20),
	@ETD smalldatetime,
	@ETA smalldatetime,
	@CLSDate smalldatetime,
	@Creator nvarchar(20),
	@CreateDate smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateTime smalldatetime,
	@Memo nvarchar(128)
AS
UPDATE QUALAROVesselSchedule SET
	Vessel = @Vessel,
	Voyage = @Voyage,
	POD = @POD,
	ETD = @ETD,
	ETA = @ETA,
	CLSDate = @CLSDate,
	Creator = @Creator,
	CreateDate = @CreateDate,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	Memo = @Memo
WHERE QUALAROVesselScheduleID = @QUALAROVesselScheduleID
GO

CREATE PROCEDURE DeleteQUALAROVesselSchedule
	@QUALAROVesselScheduleID nvarchar(20)
AS
DELETE FROM QUALAROVesselSchedule WHERE QUALAROVesselScheduleID = @QUALAROVesselScheduleID
GO

CREATE TABLE TruckBillDriver (
	TruckBillDriverID nvarchar(20) NOT NULL PRIMARY KEY,
	DriverName nvarchar(60) NULL,
	DriverTel nvarchar(60) NULL,
	IDCardNo nvarchar(60) NULL,
	TruckBrandNumber nvarchar(60) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetTruckBillDriverByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TruckBillDriver WHERE ' + @Condition)
GO

CREATE PROCEDURE GetTruckBillDriverByTruckBillDriverID
	@TruckBillDriverID nvarchar(20)
AS
SELECT * FROM TruckBillDriver WHERE TruckBillDriverID = @TruckBillDriverID
GO

CREATE PROCEDURE InsertTruckBillDriver
	@TruckBillDriverID nvarchar(20),
	@DriverName nvarchar(60),
	@DriverTel nvarchar(60),
	@IDCardNo nvarchar(60),
	@TruckBrandNumber nvarchar(60),
	@Memo nvarchar(128)
AS
INSERT INTO TruckBillDriver (TruckBillDriverID, DriverName, DriverTel, IDCardNo, TruckBrandNumber, Memo)
VALUES (@TruckBillDriverID, @DriverName, @DriverTel, @IDCardNo, @TruckBrandNumber, @Memo)
GO

CREATE PROCEDURE UpdateTruckBillDriver
	@TruckBillDriverID nvarchar(20),
	@DriverName nvarchar(60),
	@DriverTel nvarchar(60),
	@IDCardNo nvarchar(60),
	@TruckBrandNumber nvarchar(60),
	@Memo nvarchar(128)
AS
UPDATE TruckBillDriver SET
	DriverName = @DriverName,
	DriverTel = @DriverTel,
	IDCardNo = @IDCardNo,
	TruckBrandNumber = @TruckBrandNumber,
	Memo = @Memo
WHERE TruckBillDriverID = @TruckBillDriverID
GO

CREATE PROCEDURE DeleteTruckBillDriver
	@TruckBillDriverID nvarchar(20)
AS
DELETE FROM TruckBillDriver WHERE TruckBillDriverID = @TruckBillDriverID
GO

CREATE TABLE TruckBill (
	TruckBillID nvarchar(20) NOT NULL PRIMARY KEY,
	TruckBillNo nvarchar(60) NULL,
	CustomerID nvarchar(20) NULL,
	CustomerContact nvarchar(60) NULL,
	CustomerTel nvarchar(60) NULL,
	CustomerFax nvarchar(60) NULL,
	CustomerMobile nvarchar(60) NULL,
	CustomerAddress nvarchar(128) NULL,
	TruckBrand nvarchar(60) NULL,
	TruckModel nvarchar(60) NULL,
	Origin nvarchar(60) NULL,
	Destination nvarchar(60) NULL,
	TruckQuantity decimal(18, 2) NULL,
	UnitPrice decimal(18, 2) NULL,
	OtherPrice nvarchar(60) NULL,
	PayMode nvarchar(30) NULL,
	TaxInvoice nvarchar(30) NULL,
	IsPayed bit NULL,
	TruckerID nvarchar(20) NULL,
	TruckerContact nvarchar(60) NULL,
	TruckerTel nvarchar(60) NULL,
	TruckerFax nvarchar(60) NULL,
	TruckerMobile nvarchar(60) NULL,
	TruckerAddress nvarchar(128) NULL,
	DriverName nvarchar(60) NULL,
	DriverIDNumber nvarchar(60) NULL,
	TruckBrandNumber nvarchar(60) NULL,
	DriverTel nvarchar(60) NULL,
	OriginContact nvarchar(60) NULL,
	OriginMobile nvarchar(60) NULL,
	OriginTel nvarchar(60) NULL,
	DestinationContact nvarchar(60) NULL,
	DestinationMobile nvarchar(60) NULL,
	DestinationTel nvarchar(60) NULL,
	FreightTotal decimal(18, 2) NULL,
	IsReceiveBill bit NULL,
	Creator nvarchar(20) NULL,
	CreateTime smalldatetime NULL,
	UpdateID nvarchar(20) NULL,
	UpdateTime smalldatetime NULL,
	TruckBillStatusID nvarchar(10) NULL,
	Memo nvarchar(128) NULL
)
GO

CREATE PROCEDURE GetTruckBillByCondition
	@Condition nvarchar(2048)
AS
EXEC('SELECT * FROM TruckBill WHERE ' + @Condition)
GO

CREATE PROCEDURE GetTruckBillByTruckBillID
	@TruckBillID nvarchar(20)
AS
SELECT * FROM TruckBill WHERE TruckBillID = @TruckBillID
GO

CREATE PROCEDURE InsertTruckBill
	@TruckBillID nvarchar(20),
	@TruckBillNo nvarchar(60),
	@CustomerID nvarchar(20),
	@CustomerContact nvarchar(60),
	@CustomerTel nvarchar(60),
	@CustomerFax nvarchar(60),
	@CustomerMobile nvarchar(60),
	@CustomerAddress nvarchar(128),
	@TruckBrand nvarchar(60),
	@TruckModel nvarchar(60),
	@Origin nvarchar(60),
	@Destination nvarchar(60),
	@TruckQuantity decimal(18, 2),
	@UnitPrice decimal(18, 2),
	@OtherPrice nvarchar(60),
	@PayMode nvarchar(30),
	@TaxInvoice nvarchar(30),
	@IsPayed bit,
	@TruckerID nvarchar(20),
	@TruckerContact nvarchar(60),
	@TruckerTel nvarchar(60),
	@TruckerFax nvarchar(60),
	@TruckerMobile nvarchar(60),
	@TruckerAddress nvarchar(128),
	@DriverName nvarchar(60),
	@DriverIDNumber nvarchar(60),
	@TruckBrandNumber nvarchar(60),
	@DriverTel nvarchar(60),
	@OriginContact nvarchar(60),
	@OriginMobile nvarchar(60),
	@OriginTel nvarchar(60),
	@DestinationContact nvarchar(60),
	@DestinationMobile nvarchar(60),
	@DestinationTel nvarchar(60),
	@FreightTotal decimal(18, 2),
	@IsReceiveBill bit,
	@Creator nvarchar(20),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateTime smalldatetime,
	@TruckBillStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
INSERT INTO TruckBill (TruckBillID, TruckBillNo, CustomerID, CustomerContact, CustomerTel, CustomerFax, CustomerMobile, CustomerAddress, TruckBrand, TruckModel, Origin, Destination, TruckQuantity, UnitPrice, OtherPrice, PayMode, TaxInvoice, IsPayed, TruckerID, TruckerContact, TruckerTel, TruckerFax, TruckerMobile, TruckerAddress, DriverName, DriverIDNumber, TruckBrandNumber, DriverTel, OriginContact, OriginMobile, OriginTel, DestinationContact, DestinationMobile, DestinationTel, FreightTotal, IsReceiveBill, Creator, CreateTime, UpdateID, UpdateTime, TruckBillStatusID, Memo)
VALUES (@TruckBillID, @TruckBillNo, @CustomerID, @CustomerContact, @CustomerTel, @CustomerFax, @CustomerMobile, @CustomerAddress, @TruckBrand, @TruckModel, @Origin, @Destination, @TruckQuantity, @UnitPrice, @OtherPrice, @PayMode, @TaxInvoice, @IsPayed, @TruckerID, @TruckerContact, @TruckerTel, @TruckerFax, @TruckerMobile, @TruckerAddress, @DriverName, @DriverIDNumber, @TruckBrandNumber, @DriverTel, @OriginContact, @OriginMobile, @OriginTel, @DestinationContact, @DestinationMobile, @DestinationTel, @FreightTotal, @IsReceiveBill, @Creator, @CreateTime, @UpdateID, @UpdateTime, @TruckBillStatusID, @Memo)
GO

CREATE PROCEDURE UpdateTruckBill
	@TruckBillID nvarchar(20),
	@TruckBillNo nvarchar(60),
	@CustomerID nvarchar(20),
	@CustomerContact nvarchar(60),
	@CustomerTel nvarchar(60),
	@CustomerFax nvarchar(60),
	@CustomerMobile nvarchar(60),
	@CustomerAddress nvarchar(128),
	@TruckBrand nvarchar(60),
	@TruckModel nvarchar(60),
	@Origin nvarchar(60),
	@Destination nvarchar(60),
	@TruckQuantity decimal(18, 2),
	@UnitPrice decimal(18, 2),
	@OtherPrice nvarchar(60),
	@PayMode nvarchar(30),
	@TaxInvoice nvarchar(30),
	@IsPayed bit,
	@TruckerID nvarchar(20),
	@TruckerContact nvarchar(60),
	@TruckerTel nvarchar(60),
	@TruckerFax nvarchar(60),
	@TruckerMobile nvarchar(60),
	@TruckerAddress nvarchar(128),
	@DriverName nvarchar(60),
	@DriverIDNumber nvarchar(60),
	@TruckBrandNumber nvarchar(60),
	@DriverTel nvarchar(60),
	@OriginContact nvarchar(60),
	@OriginMobile nvarchar(60),
	@OriginTel nvarchar(60),
	@DestinationContact nvarchar(60),
	@DestinationMobile nvarchar(60),
	@DestinationTel nvarchar(60),
	@FreightTotal decimal(18, 2),
	@IsReceiveBill bit,
	@Creator nvarchar(20),
	@CreateTime smalldatetime,
	@UpdateID nvarchar(20),
	@UpdateTime smalldatetime,
	@TruckBillStatusID nvarchar(10),
	@Memo nvarchar(128)
AS
UPDATE TruckBill SET
	TruckBillNo = @TruckBillNo,
	CustomerID = @CustomerID,
	CustomerContact = @CustomerContact,
	CustomerTel = @CustomerTel,
	CustomerFax = @CustomerFax,
	CustomerMobile = @CustomerMobile,
	CustomerAddress = @CustomerAddress,
	TruckBrand = @TruckBrand,
	TruckModel = @TruckModel,
	Origin = @Origin,
	Destination = @Destination,
	TruckQuantity = @TruckQuantity,
	UnitPrice = @UnitPrice,
	OtherPrice = @OtherPrice,
	PayMode = @PayMode,
	TaxInvoice = @TaxInvoice,
	IsPayed = @IsPayed,
	TruckerID = @TruckerID,
	TruckerContact = @TruckerContact,
	TruckerTel = @TruckerTel,
	TruckerFax = @TruckerFax,
	TruckerMobile = @TruckerMobile,
	TruckerAddress = @TruckerAddress,
	DriverName = @DriverName,
	DriverIDNumber = @DriverIDNumber,
	TruckBrandNumber = @TruckBrandNumber,
	DriverTel = @DriverTel,
	OriginContact = @OriginContact,
	OriginMobile = @OriginMobile,
	OriginTel = @OriginTel,
	DestinationContact = @DestinationContact,
	DestinationMobile = @DestinationMobile,
	DestinationTel = @DestinationTel,
	FreightTotal = @FreightTotal,
	IsReceiveBill = @IsReceiveBill,
	Creator = @Creator,
	CreateTime = @CreateTime,
	UpdateID = @UpdateID,
	UpdateTime = @UpdateTime,
	TruckBillStatusID = @TruckBillStatusID,
	Memo = @Memo
WHERE TruckBillID = @TruckBillID
GO

CREATE PROCEDURE DeleteTruckBill
	@TruckBillID nvarchar(20)
AS
DELETE FROM TruckBill WHERE TruckBillID = @TruckBillID
GO
