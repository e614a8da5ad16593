-- ELNEBEX: MariaDB schema of every table and column the program's SQL and row reads name.

CREATE TABLE `tblAcceptPickUpDelivery` (
  `AcceptPickUpDeliveryID` INT NOT NULL AUTO_INCREMENT,
  `Activity` VARCHAR(255),
  `ActivityDateTime` DATETIME,
  `DriverID` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `StopNumber` VARCHAR(255),
  `entryKey` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `dateSubmitted` DATETIME,
  `GeoLocation` VARCHAR(255),
  `StopAddress` VARCHAR(255),
  PRIMARY KEY (`AcceptPickUpDeliveryID`)
);

CREATE TABLE `tblAccidentRegister` (
  `AccidentRegisterID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATE,
  `DriverNumber` VARCHAR(255),
  `FMCSA_Crash_Report_Number` VARCHAR(255),
  `HM` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Number_of_Deaths` VARCHAR(255),
  `Number_of_Non_Fatal_Injuries` VARCHAR(255),
  `Police_Report_Number` VARCHAR(255),
  `StreetAddress` VARCHAR(255),
  `Time` VARCHAR(255),
  `Tow_Aways` VARCHAR(255),
  `TrailerNumber` VARCHAR(255),
  `TruckNumber` VARCHAR(255),
  `TypeOfIncident` VARCHAR(255),
  `ZipCode` VARCHAR(255),
  PRIMARY KEY (`AccidentRegisterID`)
);

CREATE TABLE `tblActivityLog` (
  `ErrorID` INT NOT NULL AUTO_INCREMENT,
  `ErrorMsg` TEXT,
  `ErrorSQL` TEXT,
  `MC_Number` VARCHAR(255),
  PRIMARY KEY (`ErrorID`)
);

CREATE TABLE `tblAPI` (
  `API` VARCHAR(255),
  `APIID` INT NOT NULL AUTO_INCREMENT,
  `MC_Number` VARCHAR(255),
  `Provider` VARCHAR(255),
  PRIMARY KEY (`APIID`)
);

CREATE TABLE `tblAssignDispatchersDrivers` (
  `AssignDateFrom` DATE,
  `AssignDateTo` DATE,
  `AssignDispatchersDriversID` INT NOT NULL AUTO_INCREMENT,
  `Dispatcher` VARCHAR(255),
  `Driver` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `TargetAmount` DECIMAL(12,2),
  `submittedTime` DATETIME,
  `TargetDateFrom` DATE,
  `TargetDateTo` DATE,
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`AssignDispatchersDriversID`)
);

CREATE TABLE `tblAssignDriversTrucks` (
  `AssignDateFrom` DATE,
  `AssignDateTo` DATE,
  `AssignDriversTrucksID` INT NOT NULL AUTO_INCREMENT,
  `Driver` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Truck` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedTime` DATETIME,
  PRIMARY KEY (`AssignDriversTrucksID`)
);

CREATE TABLE `tblAuthorizedMC` (
  `MC_CompanyName` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `MC_Status` VARCHAR(255),
  `Monthly_Fee_PerTruck` DECIMAL(12,2) DEFAULT -1,
  `count_calculation_basis_to_use` VARCHAR(255),
  `fee_By_Truck_Or_Driver_Invoicing` VARCHAR(255),
  `fixedMonthlyPmt` VARCHAR(255) DEFAULT 'No',
  `fixedMonthlyPmtAmount` DECIMAL(12,2) DEFAULT -1,
  `fixedMonthlyPmtAmount_Base` DOUBLE DEFAULT -1,
  `promotionExpires` DATE,
  `AuthorizedMCID` INT NOT NULL AUTO_INCREMENT,
  `Monthly_Fee` DECIMAL(12,2),
  `Last_Pmt_Date` DATE,
  `Start_Date` DATE,
  `Past_Due_Amount` DECIMAL(12,2),
  `Last_Pmt_Amount` DECIMAL(12,2),
  `trialExpires` DATE,
  `TBYB` VARCHAR(255),
  `PromoCode` VARCHAR(255),
  `fixedMonthlyPmtAmount_Safety` DOUBLE DEFAULT -1,
  `fixedMonthlyPmtAmount_Safety_PerTruckOrDriver` DOUBLE DEFAULT -1,
  `fee_By_Truck_Or_Driver_Safety` VARCHAR(255),
  `fee_By_Profit_Share` DOUBLE,
  `Pmt_Block` VARCHAR(255),
  `Pmt_Block_Date` DATE,
  `twilio_phones` TEXT,
  PRIMARY KEY (`AuthorizedMCID`)
);

CREATE TABLE `tblAutoEmailTracker` (
  `AutoEmailTrackerID` INT NOT NULL AUTO_INCREMENT,
  `CarrierEmailAddress` VARCHAR(255),
  `ClientEmailAddress` VARCHAR(255),
  `EmailAttachment` VARCHAR(255),
  `EmailBody` TEXT,
  `EmailDept` VARCHAR(255),
  `EmailTime` DATETIME,
  `MC_Number` VARCHAR(255),
  `System_Time` DATETIME,
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`AutoEmailTrackerID`)
);

CREATE TABLE `tblAutoSentEmailsTexts` (
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `deptNumber` VARCHAR(255),
  `staffID` VARCHAR(255),
  `AutoSentEmailsTextsID` INT NOT NULL AUTO_INCREMENT,
  `sentTo` VARCHAR(255),
  `sentFrom` VARCHAR(255),
  `deptName` VARCHAR(255),
  `emailOrText` VARCHAR(255),
  `subject` VARCHAR(255),
  `bodyMessage` TEXT,
  `attachments` TEXT,
  `sentBy` VARCHAR(255),
  PRIMARY KEY (`AutoSentEmailsTextsID`)
);

CREATE TABLE `tblBankSettings` (
  `BankAccountNumber` VARCHAR(255),
  `BankName` VARCHAR(255),
  `BankRoutingNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `NameOnAccount` VARCHAR(255),
  `isDefaultAccount` TINYINT(1),
  `BankOfficialName` VARCHAR(255),
  `BankTelephone` VARCHAR(255),
  `BankLineID` VARCHAR(255),
  `BankLogo` VARCHAR(255),
  `BankLogoSettings` TEXT,
  `AccountType` VARCHAR(255)
);

CREATE TABLE `tblBrokerCodes` (
  `BrokerCodesID` INT NOT NULL AUTO_INCREMENT,
  `BrokerName` VARCHAR(255),
  `City` VARCHAR(255),
  `Code` VARCHAR(255),
  `State` VARCHAR(255),
  `Zip` VARCHAR(255),
  `Other1` VARCHAR(255),
  `Other2` VARCHAR(255),
  `Other3` VARCHAR(255),
  `Other4` VARCHAR(255),
  `Other5` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  PRIMARY KEY (`BrokerCodesID`)
);

CREATE TABLE `tblBrokerFactoringPmtsMain` (
  `BrokerFactoringPmtID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATE,
  `FactoringAmount` DECIMAL(12,2),
  `FactoringFeeAmount` DECIMAL(12,2),
  `FactoringNetAmount` DECIMAL(12,2),
  `FactoringRate` DOUBLE,
  `InvoiceNumber` VARCHAR(255),
  `InvoiceNumberFactoringCo` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Payer` VARCHAR(255),
  `ReserveAmount` DECIMAL(12,2),
  `ReserveRate` DOUBLE,
  `brokerName` VARCHAR(255),
  `brokerNumber` VARCHAR(255),
  `payingFor` VARCHAR(255),
  `pmtAmount` DECIMAL(12,2),
  `pmtKey` VARCHAR(255),
  `pmtRefNumber` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedLocalTime` VARCHAR(255),
  `submittedTime` DATETIME,
  PRIMARY KEY (`BrokerFactoringPmtID`),
  UNIQUE KEY (`pmtKey`)
);

CREATE TABLE `tblBrokers` (
  `BrAddress` VARCHAR(255),
  `BrCity` VARCHAR(255),
  `BrContactName` VARCHAR(255),
  `BrDBA_Name` VARCHAR(255),
  `BrEmailAddress` VARCHAR(255),
  `BrExtension` VARCHAR(255),
  `BrFax` VARCHAR(255),
  `BrInvoiceAddress` VARCHAR(255),
  `BrInvoiceCity` VARCHAR(255),
  `BrInvoiceEmailAddress` VARCHAR(255),
  `BrInvoiceState` VARCHAR(255),
  `BrInvoiceZip` VARCHAR(255),
  `BrLoadNumberAveLength` VARCHAR(255),
  `BrLoadNumberRegexFormat` VARCHAR(255),
  `BrName` VARCHAR(255),
  `BrNameAlphaNumeric` VARCHAR(255),
  `BrStandardFee` VARCHAR(255),
  `BrStandardFeeAmount` DECIMAL(12,2),
  `BrState` VARCHAR(255),
  `BrTelephone` VARCHAR(255),
  `BrZip` VARCHAR(255),
  `BrokerID` INT NOT NULL AUTO_INCREMENT,
  `BrokerLineAddress` VARCHAR(255),
  `BrokerLineAddressInvoice` VARCHAR(255),
  `BrokerNickName` VARCHAR(255),
  `BrokerNumber` VARCHAR(255),
  `myBrokerOther1` VARCHAR(255),
  `myBrokerOther2` VARCHAR(255),
  `myBrokerOther3` VARCHAR(255),
  `myBrokerOther4` VARCHAR(255),
  `myBrokerOther5` VARCHAR(255),
  `myBrokers` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedDateTime` DATETIME,
  PRIMARY KEY (`BrokerID`)
);

CREATE TABLE `tblBrokersAddress` (
  `BrAddress` VARCHAR(255),
  `BrAddressInvoice` VARCHAR(255),
  `BrokersAddressID` INT NOT NULL AUTO_INCREMENT,
  `BrNumber` VARCHAR(255),
  `BrEmailInvoice` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedDateTime` DATETIME,
  PRIMARY KEY (`BrokersAddressID`)
);

CREATE TABLE `tblBrokersOCR` (
  `BrokerName` VARCHAR(255),
  `StopsBetweenStart` VARCHAR(255),
  `StopBetweenEnd` VARCHAR(255),
  `addrDateTimeOrder` VARCHAR(255),
  `loadNumberBetween` VARCHAR(255),
  `loadAmountBetween` VARCHAR(255),
  `LoadNumberLengthMin` VARCHAR(255),
  `StopHasZipCode` VARCHAR(255),
  `emailDomain` VARCHAR(255),
  `phoneDomain` VARCHAR(255)
);

CREATE TABLE `tblBrokersOptions` (
  `BrokerName` VARCHAR(255),
  `CarrierMC` VARCHAR(255)
);

CREATE TABLE `tblCardSettings` (
  `CardSettingID` INT NOT NULL AUTO_INCREMENT,
  `CardSettings` TEXT,
  `Card_By` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `dateSubmitted` DATETIME,
  `settings_Key` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`CardSettingID`)
);

CREATE TABLE `tblCellProviders` (
  `cellCompany` VARCHAR(255),
  `cellDomain` VARCHAR(255)
);

CREATE TABLE `tblCheckPmtRevenue` (
  `BankAccount` VARCHAR(255),
  `BankName` VARCHAR(255),
  `CheckAmount` DECIMAL(12,2),
  `CheckDate` DATE,
  `CheckNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `PayingFor` VARCHAR(255),
  `RTN` VARCHAR(255),
  `billingAccountNumber` VARCHAR(255),
  `checkKey` VARCHAR(255),
  `checkPmtRevenueID` INT NOT NULL AUTO_INCREMENT,
  `payerAddress` VARCHAR(255),
  `payerCity` VARCHAR(255),
  `payerFirstName` VARCHAR(255),
  `payerLastName` VARCHAR(255),
  `payerNameOnAccount` VARCHAR(255),
  `payerState` VARCHAR(255),
  `payerZip` VARCHAR(255),
  `subscriptionID` VARCHAR(255),
  `subscriptionOnly` VARCHAR(255),
  PRIMARY KEY (`checkPmtRevenueID`)
);

CREATE TABLE `tblChecksWritten` (
  `BankAccountNumber` VARCHAR(255),
  `ChartOfAccNumber` VARCHAR(255),
  `CheckAmount` DECIMAL(12,2),
  `CheckDocName` VARCHAR(255),
  `CheckNumber` VARCHAR(255),
  `CheckReconciled` VARCHAR(255),
  `Date` DATE,
  `Driver_Number` VARCHAR(255),
  `Ledger` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Memo` VARCHAR(255),
  `Payee` VARCHAR(255),
  `PayeeAddress` VARCHAR(255),
  `PmtMethod` VARCHAR(255),
  `PmtReference` VARCHAR(255),
  `StatementOrInvoiceDocName` VARCHAR(255),
  `dateSubmitted` DATETIME,
  `submittedBy` VARCHAR(255)
);

CREATE TABLE `tblComputers` (
  `ComputerID` INT NOT NULL AUTO_INCREMENT,
  `ComputerName` VARCHAR(255),
  `ComputerUserName` VARCHAR(255),
  `ComputerVersion` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Removed` VARCHAR(255),
  `submittingIP` VARCHAR(255),
  PRIMARY KEY (`ComputerID`)
);

CREATE TABLE `tblConfiguredFactoringCo` (
  `BrokerPaymentReport` VARCHAR(255),
  `FName` VARCHAR(255),
  `FNumber` VARCHAR(255),
  `MaxNoOfInvoicesPerSchedule` VARCHAR(255),
  `PdfPurchasesReport` VARCHAR(255),
  `PurchasePaymentReport` VARCHAR(255)
);

CREATE TABLE `tblCustomerTransactions` (
  `Account_Number` VARCHAR(255),
  `Amount` DECIMAL(12,2),
  `Billing_Account_Number` VARCHAR(255),
  `ChartOfAccount` VARCHAR(255),
  `CustomerTransactionsID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATE,
  `Description` TEXT,
  `MC_Number` VARCHAR(255),
  `Month` INT,
  `Quarter` INT,
  `Reference` VARCHAR(255),
  `RunningBalance` DECIMAL(12,2),
  `Subscription_ID` VARCHAR(255),
  `Year` INT,
  `submittedDateTime` DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`CustomerTransactionsID`)
);

CREATE TABLE `tblDataFromApp` (
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255)
);

CREATE TABLE `tblDepositLoanAccounts` (
  `Activity` VARCHAR(255),
  `Date` DATE,
  `Debit` DECIMAL(12,2),
  `DepositLoanAccountsID` INT NOT NULL AUTO_INCREMENT,
  `Dept` VARCHAR(255),
  `Ledger` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `PmtReference` VARCHAR(255),
  `SettleDocName` VARCHAR(255),
  `StaffNumber` VARCHAR(255),
  `TruckNumber` VARCHAR(255),
  `dateSubmitted` DATETIME,
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`DepositLoanAccountsID`)
);

CREATE TABLE `tblDispatcherAndOwnerSettle` (
  `ChartOfAccNumber` VARCHAR(255),
  `Date` DATE,
  `DatePaid` DATE,
  `Deduction` DECIMAL(12,2),
  `Department` VARCHAR(255),
  `DispatcherAndOwnerSettleID` INT NOT NULL AUTO_INCREMENT,
  `Earned` DECIMAL(12,2),
  `IDNumber` VARCHAR(255),
  `LedgerAcc` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Paid` DECIMAL(12,2),
  `Payable` DECIMAL(12,2),
  `SettleStatementAddress` VARCHAR(255),
  `Vendor_Location` VARCHAR(255),
  `Vendor_Name` VARCHAR(255),
  `_Key` VARCHAR(255),
  `submissionTime` DATETIME,
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`DispatcherAndOwnerSettleID`),
  UNIQUE KEY (`_Key`)
);

CREATE TABLE `tblDocuSignTemplates` (
  `MC_Number` VARCHAR(255),
  `docNameForDropDownList` VARCHAR(255)
);

CREATE TABLE `tblDrivers` (
  `ACHRoutingNumber` TEXT,
  `AccountNumber` TEXT,
  `Address` TEXT,
  `AddressSingleLine` TEXT,
  `AppPassword` TEXT,
  `CDL_Since` DATE,
  `CellPhone` TEXT,
  `CellPhoneProvider` TEXT,
  `CertificationOfViolationsDate` DATE,
  `City` TEXT,
  `CurrentPayPlan` TEXT,
  `DBAName` TEXT,
  `DOB` DATE,
  `DeadHeadMileageRate` DOUBLE,
  `Dependents` TEXT,
  `DispatchPercent` DOUBLE,
  `DriverCode` TEXT,
  `DriverID` INT NOT NULL AUTO_INCREMENT,
  `DriverLicense` TEXT,
  `DriverLicenseState` TEXT,
  `DriverNumber` TEXT,
  `DriverPayPercent` DOUBLE,
  `DrugClearingHouseDate` DATE,
  `EIN` TEXT,
  `ELD_DriverID_Number` TEXT,
  `ELD_UserName` TEXT,
  `EffectiveDate` DATE,
  `EmailAddress` TEXT,
  `EndDate` DATE,
  `ExpDate` DATE,
  `FeeAmount1` DECIMAL(12,2),
  `FeeAmount2` DECIMAL(12,2),
  `FeeAmount3` DECIMAL(12,2),
  `FeeAmount4` DECIMAL(12,2),
  `FeeCycle1` TEXT,
  `FeeCycle2` TEXT,
  `FeeCycle3` TEXT,
  `FeeCycle4` TEXT,
  `FeeEndDate1` DATE,
  `FeeEndDate2` DATE,
  `FeeEndDate3` DATE,
  `FeeEndDate4` DATE,
  `FeeStartDate1` DATE,
  `FeeStartDate2` DATE,
  `FeeStartDate3` DATE,
  `FeeStartDate4` DATE,
  `FeeTitle1` TEXT,
  `FeeTitle2` TEXT,
  `FeeTitle3` TEXT,
  `FeeTitle4` TEXT,
  `FirstName` TEXT,
  `FreeDeadHeadMiles` DOUBLE,
  `FuelCard` TEXT,
  `FuelCard_2` TEXT,
  `FuelCard_2_By` TEXT,
  `FuelCard_By` TEXT,
  `FullName` TEXT,
  `HiredMileageRate` DOUBLE,
  `HomePhone` TEXT,
  `LastName` TEXT,
  `MC_Number` TEXT,
  `MVR_ExpDate` DATE,
  `MaritalStatus` TEXT,
  `MedicalCardExpDate` DATE,
  `MonthsActive` TEXT,
  `SSN` TEXT,
  `StartDate` DATE,
  `State` TEXT,
  `TruckID` TEXT,
  `WireRoutingNumber` TEXT,
  `Zip` TEXT,
  `lastEntryID` TEXT,
  `showLoadAmount` VARCHAR(255),
  `unik_Field_Added` VARCHAR(255),
  `EndDateEnteredOn` TEXT,
  PRIMARY KEY (`DriverID`),
  UNIQUE KEY (`unik_Field_Added`)
);

CREATE TABLE `tblEmail` (
  `EmailID` INT NOT NULL AUTO_INCREMENT,
  `MsgID` VARCHAR(255),
  `Sent` DATETIME,
  `_Seen` VARCHAR(255),
  `Sender` VARCHAR(255),
  `Receivers` VARCHAR(255),
  `Subject` VARCHAR(255),
  `Body` LONGTEXT,
  `Attachment_` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SystemTime` DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`EmailID`)
);

CREATE TABLE `tblEmailAppDataLink` (
  `EmailAppDataLinkID` INT NOT NULL AUTO_INCREMENT,
  `companyEmail` VARCHAR(255),
  `driverEmail` VARCHAR(255),
  `driverNumber` VARCHAR(255),
  `emailSubject` VARCHAR(255),
  `loadURL` TEXT,
  `load_number` VARCHAR(255),
  `loadsLoadID` VARCHAR(255),
  `mc_number` VARCHAR(255),
  `webKey` VARCHAR(255),
  PRIMARY KEY (`EmailAppDataLinkID`)
);

CREATE TABLE `tblEmailAttachment` (
  `EmailAttachmentID` INT NOT NULL AUTO_INCREMENT,
  `MsgID` VARCHAR(255),
  `EmailFrom` VARCHAR(255),
  `EmailTo` VARCHAR(255),
  `EmailSubject` VARCHAR(255),
  `EmailDate` DATETIME,
  `EmailFilename` VARCHAR(255),
  `EmailAttachPath` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SystemTime` DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`EmailAttachmentID`)
);

CREATE TABLE `tblErrorLog` (
  `ErrorID` INT NOT NULL AUTO_INCREMENT,
  `ErrorMsg` TEXT,
  `ErrorSQL` TEXT,
  `MC_Number` VARCHAR(255),
  PRIMARY KEY (`ErrorID`)
);

CREATE TABLE `tblExpenseForm` (
  `ChartOfAccNumber` VARCHAR(255),
  `DriverID` VARCHAR(255),
  `EntryID` INT NOT NULL AUTO_INCREMENT,
  `For_IFTA_Only` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SettleDate` DATE,
  `SettleDocNameString` VARCHAR(255),
  `TruckNumber` VARCHAR(255),
  `dExpenseAmount` DECIMAL(12,2),
  `dExpenseAmountRefundable` DECIMAL(12,2),
  `dExpenseDate` DATE,
  `dExpenseFor` VARCHAR(255),
  `dExpenseLocation` VARCHAR(255),
  `dNotes` TEXT,
  `dOther1` VARCHAR(255),
  `dOther9` VARCHAR(255),
  `dReconciled` VARCHAR(255),
  `dSelectExpenseType` VARCHAR(255),
  `expKey` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedDateTime` DATETIME,
  PRIMARY KEY (`EntryID`),
  UNIQUE KEY (`expKey`)
);

CREATE TABLE `tblExpensesMain` (
  `Authorization_Number` VARCHAR(255),
  `Card_By` VARCHAR(255),
  `Card_Number` VARCHAR(255),
  `Cash_Advance` DECIMAL(12,2),
  `ChartOfAcc` VARCHAR(255),
  `Date` DATE,
  `Driver_Number` VARCHAR(255),
  `ExpenseMainID` INT NOT NULL AUTO_INCREMENT,
  `For_IFTA_Only` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `OtherExp1` VARCHAR(255),
  `OtherExp2` VARCHAR(255),
  `OtherExp3` DECIMAL(12,2),
  `OtherExp4` VARCHAR(255),
  `Other_Expense` DECIMAL(12,2),
  `Time` VARCHAR(255),
  `Total` DECIMAL(12,2),
  `Trailer_Diesel_Dollars` DECIMAL(12,2),
  `Trailer_Diesel_Galons` DOUBLE,
  `Transaction_Fee` DECIMAL(12,2),
  `TruckOrTrailer_Number` VARCHAR(255),
  `Truck_Diesel_Dollars` DECIMAL(12,2),
  `Truck_Diesel_Galons` DOUBLE,
  `UniqueID` VARCHAR(255),
  `Vendor_City` VARCHAR(255),
  `Vendor_Name` VARCHAR(255),
  `Vendor_Number` VARCHAR(255),
  `Vendor_State` VARCHAR(255),
  `expKey` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedDateTime` DATETIME,
  PRIMARY KEY (`ExpenseMainID`),
  UNIQUE KEY (`expKey`)
);

CREATE TABLE `tblFactoringCompany` (
  `CompanyIDCode` VARCHAR(255),
  `DDocNameString` VARCHAR(255),
  `FAddress` VARCHAR(255),
  `FAddressCo` VARCHAR(255),
  `FCity` VARCHAR(255),
  `FCityCo` VARCHAR(255),
  `FContactEmail` VARCHAR(255),
  `FContactName` VARCHAR(255),
  `FContactPhone` VARCHAR(255),
  `FContactTitle` VARCHAR(255),
  `FEmail` VARCHAR(255),
  `FEmailCo` VARCHAR(255),
  `FFax` VARCHAR(255),
  `FName` VARCHAR(255),
  `FNumber` VARCHAR(255),
  `FState` VARCHAR(255),
  `FStateCo` VARCHAR(255),
  `FStatement1` VARCHAR(255),
  `FStatement2` VARCHAR(255),
  `FStatement3` VARCHAR(255),
  `FStatement4` VARCHAR(255),
  `FStatement5` VARCHAR(255),
  `FStatementColumnsNumber` VARCHAR(255),
  `FStatementDate` VARCHAR(255),
  `FStatementFirstInputCell` VARCHAR(255),
  `FStatementTemplateLocation` VARCHAR(255),
  `FTelephone` VARCHAR(255),
  `FTelephoneCo` VARCHAR(255),
  `FZip` VARCHAR(255),
  `FZipCo` VARCHAR(255),
  `FactorRate` DOUBLE,
  `FactorReserve` DOUBLE,
  `FactoringCompanyID` INT NOT NULL AUTO_INCREMENT,
  `IncludeCarrierEmail` VARCHAR(255),
  `IncludeRepEmail` VARCHAR(255),
  `MC` VARCHAR(255),
  `OtherFee` DECIMAL(12,2),
  `WireFee` DECIMAL(12,2),
  `ftpPassword` VARCHAR(255),
  `ftpUserName` VARCHAR(255),
  `ftpWebPath` VARCHAR(255),
  `useIntergrationToSubmit` VARCHAR(255),
  PRIMARY KEY (`FactoringCompanyID`)
);

CREATE TABLE `tblFMCSA_Training` (
  `FMCSA_TrainingID` INT NOT NULL AUTO_INCREMENT,
  `Guidance` TEXT,
  `Question` TEXT,
  `Regulation` VARCHAR(255),
  PRIMARY KEY (`FMCSA_TrainingID`)
);

CREATE TABLE `tblFuelCardParameters` (
  `ChartOfAccountCode` VARCHAR(255),
  `ExpenseCode` VARCHAR(255),
  `ExpenseLedger` VARCHAR(255),
  `FuelCardParameterID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`FuelCardParameterID`)
);

CREATE TABLE `tblFuelCardsAssigned` (
  `Assigned_By` VARCHAR(255),
  `Card_By` VARCHAR(255),
  `Card_Key` VARCHAR(255),
  `Card_Number` VARCHAR(255),
  `DateAdded` DATETIME,
  `DateRemoved` DATETIME,
  `DriverNumber` VARCHAR(255),
  `FuelCardsAssignedID` INT NOT NULL AUTO_INCREMENT,
  `MC_Number` VARCHAR(255),
  `Removed_By` VARCHAR(255),
  `removedDateTime` DATETIME,
  `submittedDateTime` DATETIME,
  PRIMARY KEY (`FuelCardsAssignedID`),
  KEY (`Card_Key`)
);

CREATE TABLE `tblIFTA` (
  `AddressChange` VARCHAR(255),
  `IFTAID` INT NOT NULL AUTO_INCREMENT,
  `LoadNumber` VARCHAR(255),
  `LoadStartDate` DATE,
  `MC_Number` VARCHAR(255),
  `Miles_NonToll` DOUBLE,
  `Miles_Toll` DOUBLE,
  `Miles_Total` DOUBLE,
  `State` VARCHAR(255),
  `ifta_Key` VARCHAR(255),
  `submittedAt` DATETIME,
  PRIMARY KEY (`IFTAID`),
  UNIQUE KEY (`ifta_Key`)
);

CREATE TABLE `tblIFTA_Table` (
  `IFTA_Dates` VARCHAR(255),
  `IFTA_Quarter` VARCHAR(255),
  `IFTA_Rate` DOUBLE,
  `IFTA_State` VARCHAR(255),
  `IFTA_TableID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IFTA_TableID`)
);

CREATE TABLE `tblIncomeAdjustments` (
  `AdjustmentDispatchPercent` DOUBLE,
  `Amount` DECIMAL(12,2),
  `AmountPaid` DECIMAL(12,2),
  `ChartOfAccNumber` VARCHAR(255),
  `Date` DATE,
  `DatePaid` DATE,
  `IPsubmitted` VARCHAR(255),
  `IncomeAdjustmentsID` INT NOT NULL AUTO_INCREMENT,
  `IncomeOrCharge` VARCHAR(255),
  `LedgerAcc` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `OtherNumber` VARCHAR(255),
  `SettleAddress` VARCHAR(255),
  `StaffID` VARCHAR(255),
  `Staff_Dept` VARCHAR(255),
  `elnebex_Notes` TEXT,
  `submittedBy` VARCHAR(255),
  `submittedTime` DATETIME,
  `EntryCode` VARCHAR(255),
  PRIMARY KEY (`IncomeAdjustmentsID`)
);

CREATE TABLE `tblListItems` (
  `Category` VARCHAR(255),
  `Description` TEXT,
  `ListItem` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Amount` DECIMAL(5,2)
);

CREATE TABLE `tblLoads1` (
  `BOL` TEXT,
  `BillingAccountNumber` TEXT,
  `Cancelled` TEXT,
  `DirectBillingAmount` DECIMAL(12,2),
  `DirectBillingDate` DATE,
  `DirectBillingStatementAddress` TEXT,
  `LoadAmount` DECIMAL(12,2),
  `LoadBroker` TEXT,
  `LoadBrokerAmountReceipt` DECIMAL(12,2),
  `LoadBrokerAmountReceiptDate` DATE,
  `LoadBrokerContact` TEXT,
  `LoadBrokerEmail` TEXT,
  `LoadBrokerInvoiceAddress` TEXT,
  `LoadBrokerInvoiceEmail` TEXT,
  `LoadBrokerPaidLumper` DECIMAL(12,2) DEFAULT 0,
  `LoadBrokerPhone` TEXT,
  `LoadDate` DATE,
  `LoadDetention` DECIMAL(12,2),
  `LoadDispatchFee` DOUBLE,
  `LoadDispatchPercent` DOUBLE,
  `LoadDispatcher` TEXT,
  `LoadDispatcherSettleAddress` TEXT,
  `LoadDispatcherSettleAmounts` TEXT,
  `LoadDispatcherSettleDate` DATE,
  `LoadDriver1` TEXT,
  `LoadDriver1SettleAddress` TEXT,
  `LoadDriver1SettleAmounts` TEXT,
  `LoadDriver1SettleDate` DATE,
  `LoadDriver1SettleDateAddress` TEXT,
  `LoadDriver2` TEXT,
  `LoadDriver2SettleAddress` TEXT,
  `LoadDriver2SettleAmounts` TEXT,
  `LoadDriver2SettleDate` DATE,
  `LoadDriver2SettleDateAddress` TEXT,
  `LoadDriverPaidLumper` DECIMAL(12,2) DEFAULT 0,
  `LoadFactoredAmount` DECIMAL(12,2),
  `LoadFactoredAmountFee` DECIMAL(12,2),
  `LoadFactoredAmountReceipt` DECIMAL(12,2),
  `LoadFactoredAmountReceiptDate` DATE,
  `LoadFactoredDate` DATE,
  `LoadFactoringCompany` TEXT,
  `LoadFactoringStatementAddress` TEXT,
  `LoadFreight` TEXT,
  `LoadID` INT NOT NULL AUTO_INCREMENT,
  `LoadInvoiceAddress` TEXT,
  `LoadInvoiceAmount` DECIMAL(12,2),
  `LoadInvoiceDate` DATE,
  `LoadInvoiceNumber` TEXT,
  `LoadInvoiceSettleAmounts` TEXT,
  `LoadLabor` DECIMAL(12,2),
  `LoadLastDelivery` TEXT,
  `LoadLastStopDate` DATE,
  `LoadLastStopTime` TEXT,
  `LoadLumper` DECIMAL(12,2),
  `LoadMappedDeadHeadMileage` DOUBLE,
  `LoadMappedMileage` DOUBLE,
  `LoadNumber` TEXT,
  `LoadOther1` DECIMAL(12,2),
  `LoadOther3` DECIMAL(12,2),
  `LoadOtherTitle1` TEXT,
  `LoadOwnerSettleAddress` TEXT,
  `LoadOwnerSettleAmounts` TEXT,
  `LoadOwnerSettleDate` DATE,
  `LoadPickUpNumber` TEXT,
  `LoadReserveAmountReceipt` DECIMAL(12,2),
  `LoadReserveAmountReceiptDate` DATE,
  `LoadSaveAmountTracker` TEXT,
  `LoadShipper` TEXT,
  `LoadShipperContact` TEXT,
  `LoadShipperPhone` TEXT,
  `LoadTONU` DECIMAL(12,2),
  `LoadThisCo` TEXT,
  `LoadTime` TEXT,
  `LoadTrailer` TEXT,
  `LoadTruck` TEXT,
  `LoadWeight` TEXT,
  `LumperDoc` TEXT,
  `MarkedForFactoring` TEXT,
  `RateConfirmation` TEXT,
  `ReadyToInvoice` TEXT,
  `Stop1` TEXT,
  `Stop10` TEXT,
  `Stop10_Date` DATE,
  `Stop10_LatLon` TEXT,
  `Stop10_Time` TEXT,
  `Stop10_TimeZone` TEXT,
  `Stop11` TEXT,
  `Stop11_Date` DATE,
  `Stop11_LatLon` TEXT,
  `Stop11_Time` TEXT,
  `Stop11_TimeZone` TEXT,
  `Stop12` TEXT,
  `Stop12_Date` DATE,
  `Stop12_LatLon` TEXT,
  `Stop12_Time` TEXT,
  `Stop12_TimeZone` TEXT,
  `Stop1_Date` DATE,
  `Stop1_LatLon` TEXT,
  `Stop1_Time` TEXT,
  `Stop1_TimeZone` TEXT,
  `Stop2` TEXT,
  `Stop2_Date` DATE,
  `Stop2_LatLon` TEXT,
  `Stop2_Time` TEXT,
  `Stop2_TimeZone` TEXT,
  `Stop3` TEXT,
  `Stop3_Date` DATE,
  `Stop3_LatLon` TEXT,
  `Stop3_Time` TEXT,
  `Stop3_TimeZone` TEXT,
  `Stop4` TEXT,
  `Stop4_Date` DATE,
  `Stop4_LatLon` TEXT,
  `Stop4_Time` TEXT,
  `Stop4_TimeZone` TEXT,
  `Stop5` TEXT,
  `Stop5_Date` DATE,
  `Stop5_LatLon` TEXT,
  `Stop5_Time` TEXT,
  `Stop5_TimeZone` TEXT,
  `Stop6` TEXT,
  `Stop6_Date` DATE,
  `Stop6_LatLon` TEXT,
  `Stop6_Time` TEXT,
  `Stop6_TimeZone` TEXT,
  `Stop7` TEXT,
  `Stop7_Date` DATE,
  `Stop7_LatLon` TEXT,
  `Stop7_Time` TEXT,
  `Stop7_TimeZone` TEXT,
  `Stop8` TEXT,
  `Stop8_Date` DATE,
  `Stop8_LatLon` TEXT,
  `Stop8_Time` TEXT,
  `Stop8_TimeZone` TEXT,
  `Stop9` TEXT,
  `Stop9_Date` DATE,
  `Stop9_LatLon` TEXT,
  `Stop9_Time` TEXT,
  `Stop9_TimeZone` TEXT,
  `broker_emails_phones_from_rate_con` TEXT,
  `deadHeadStartStop` TEXT,
  `dispatcher_Capture` TEXT,
  `doNotFactor` TEXT,
  `doNotInvoice` TEXT,
  `driver1_Capture` TEXT,
  `is_duplicate` TEXT,
  `is_new` TEXT,
  `laphaLokhu` TEXT,
  `loadKey` VARCHAR(255),
  `loadSubmissionTimes` TEXT,
  `LoadGateFee` DECIMAL(12,2),
  `LoadOther2` DECIMAL(12,2),
  `LoadOtherTitle2` TEXT,
  `LoadOtherTitle3` TEXT,
  `LoadMileage` DOUBLE,
  `LoadDeadHeadMileage` DOUBLE,
  `LoadNotes` TEXT,
  `OtherDoc` TEXT,
  `driver2_Capture` TEXT,
  `LoadDetentionToDriver` DECIMAL(12,2),
  `System_Time` DATETIME,
  PRIMARY KEY (`LoadID`),
  UNIQUE KEY (`loadKey`)
);

CREATE TABLE `tblLoans` (
  `MC_Number` VARCHAR(255),
  `Person_ID` VARCHAR(255),
  `LoansID` INT NOT NULL AUTO_INCREMENT,
  `Loan_Start_Date` DATE,
  `Initial_Principal` DECIMAL(12,2),
  `Payment_Frequency` VARCHAR(255),
  `Interest_Rate` DOUBLE,
  `Payment_Term_Months` VARCHAR(255),
  `Payment_Term_Years` VARCHAR(255),
  `First_Payment_Date` DATE,
  `Last_Payment_Date` DATE,
  `First_Payment_Amount` DECIMAL(12,2),
  `Last_Payment_Amount` DECIMAL(12,2),
  `Additional_Principal_Payment` DECIMAL(12,2),
  `Loan_Number` VARCHAR(255),
  `Loan_Purpose` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`LoansID`)
);

CREATE TABLE `tblMoveDocs` (
  `MoveDocsID` INT NOT NULL AUTO_INCREMENT,
  `docName` VARCHAR(255),
  `docSubmissionTime` DATETIME,
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`MoveDocsID`)
);

CREATE TABLE `tblNewClient` (
  `CompanyAddress` VARCHAR(255),
  `CompanyCity` VARCHAR(255),
  `CompanyContactName1` VARCHAR(255),
  `CompanyEmail` VARCHAR(255),
  `CompanyName` VARCHAR(255),
  `CompanyState` VARCHAR(255),
  `CompanyTelephone` VARCHAR(255),
  `CompanyZip` VARCHAR(255),
  `ContactEmail` VARCHAR(255),
  `ContactFirstName` VARCHAR(255),
  `ContactLastName` VARCHAR(255),
  `ContactTelephone` VARCHAR(255),
  `DOT_Number` VARCHAR(255),
  `EIN_Number` VARCHAR(255),
  `FactoringCompany` VARCHAR(255),
  `InfoSource` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `NewClient_ID` INT NOT NULL AUTO_INCREMENT,
  `NumberOfDrivers` VARCHAR(255),
  `NumberOfTrucks` VARCHAR(255),
  `PromotionCode` VARCHAR(255),
  `ReferredBy` VARCHAR(255),
  `Reg_Code` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`NewClient_ID`)
);

CREATE TABLE `tblNotes` (
  `Dept` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `NoteID` INT NOT NULL AUTO_INCREMENT,
  `NoteText` TEXT,
  `Other_ID` VARCHAR(255),
  `System_Time` DATETIME,
  `dateSubmitted` DATETIME,
  `forPrint` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`NoteID`)
);

CREATE TABLE `tblOfficeExpenses` (
  `Description` TEXT,
  `MC_Number` VARCHAR(255),
  `Vendor` VARCHAR(255)
);

CREATE TABLE `tblOwners` (
  `DBAName` VARCHAR(255),
  `DateOfBirth` DATE,
  `MC_Number` VARCHAR(255),
  `OwnerID` INT NOT NULL AUTO_INCREMENT,
  `cellPhoneProvider` VARCHAR(255),
  `sAddress` VARCHAR(255),
  `sAddressSingleLine` VARCHAR(255),
  `sCity` VARCHAR(255),
  `sEmailAddress` VARCHAR(255),
  `sEndDate` DATE,
  `sFirstName` VARCHAR(255),
  `sLastName` VARCHAR(255),
  `sPhone` VARCHAR(255),
  `sPhone2` VARCHAR(255),
  `sStaffNumber` VARCHAR(255),
  `sStaffOther1` VARCHAR(255),
  `sStaffOther2` VARCHAR(255),
  `sStaffOther3` VARCHAR(255),
  `sStaffOther4` VARCHAR(255),
  `sStaffOther5` VARCHAR(255),
  `sStaffWorkEmail` VARCHAR(255),
  `sStartDate` DATE,
  `sState` VARCHAR(255),
  `sZip` VARCHAR(255),
  `submittedFromIP` VARCHAR(255),
  `submittedOn` DATETIME,
  `unik_Field_Added` VARCHAR(255),
  `SSN` VARCHAR(255),
  `EIN` VARCHAR(255),
  `sEmail` VARCHAR(255),
  `EndDateEnteredOn` TEXT,
  PRIMARY KEY (`OwnerID`),
  UNIQUE KEY (`unik_Field_Added`)
);

CREATE TABLE `tblPayRoll` (
  `MC_Number` VARCHAR(255),
  `employerMedicareTaxYTD` DECIMAL(12,2),
  `employerSSNTaxYTD` DECIMAL(12,2),
  `payDate` DATE,
  `payRollCycleEndDate` DATE,
  `payRollCycleStartDate` DATE,
  `payeeFedTaxYTD` DECIMAL(12,2),
  `payeeID` VARCHAR(255),
  `payeeMedicareTaxYTD` DECIMAL(12,2),
  `payeeNetYTD` DECIMAL(12,2),
  `payeeOverTimeYTD` DECIMAL(12,2),
  `payeeRegularYTD` DECIMAL(12,2),
  `payeeSSNTaxYTD` DECIMAL(12,2),
  `payeeTotalDeductionsYTD` DECIMAL(12,2),
  `payeeTotalEarningsYTD` DECIMAL(12,2),
  `payrollID` INT NOT NULL AUTO_INCREMENT,
  `payeeBonusYTD` DECIMAL(12,2) DEFAULT 0,
  `payeeIncentiveYTD` DECIMAL(12,2) DEFAULT 0,
  `payeeLoanYTD` DECIMAL(12,2) DEFAULT 0,
  `payeeProvidentYTD` DECIMAL(12,2) DEFAULT 0,
  `payeeStateTaxYTD` DECIMAL(12,2) DEFAULT 0,
  PRIMARY KEY (`payrollID`)
);

CREATE TABLE `tblPayrollTaxExemptions` (
  `TaxYear` VARCHAR(255),
  `Authority` VARCHAR(255),
  `PayrollPeriod` VARCHAR(255),
  `ExemptionAmount` DECIMAL(12,2)
);

CREATE TABLE `tblPayrollTaxTables` (
  `TaxYear` VARCHAR(255),
  `Authority` VARCHAR(255),
  `PayrollPeriod` VARCHAR(255),
  `MaritalStatus` VARCHAR(255),
  `Over` DECIMAL(12,2),
  `Cumulative` DECIMAL(12,2),
  `Percent` DECIMAL(5,4),
  `ExcessOver` DECIMAL(12,2)
);

CREATE TABLE `tblPwaosrsd` (
  `LoggedIn` VARCHAR(255),
  `MC` VARCHAR(255),
  `Password` VARCHAR(255),
  `UserName` VARCHAR(255),
  `staffNum` VARCHAR(255),
  `IP_ID` INT NOT NULL AUTO_INCREMENT,
  `UserLevel` VARCHAR(255),
  `Locked` VARCHAR(255),
  `LockingIP` VARCHAR(255),
  `SetupIP` VARCHAR(255),
  `DateSetup` DATETIME,
  `unik_User_ID` VARCHAR(255),
  PRIMARY KEY (`IP_ID`),
  UNIQUE KEY (`unik_User_ID`)
);

CREATE TABLE `tblRateConData` (
  `LoadBroker` VARCHAR(255),
  `LoadMC` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `RateConDataID` INT NOT NULL AUTO_INCREMENT,
  `RawData` TEXT,
  `dateTimeSubmitted` DATETIME,
  `submittedByUser` VARCHAR(255),
  PRIMARY KEY (`RateConDataID`)
);

CREATE TABLE `tblRecurringExpenses` (
  `AllDrivers` VARCHAR(255),
  `ChartOfAccNumber` VARCHAR(255),
  `DriverID` VARCHAR(255),
  `DueDate` INT,
  `EndDate` DATE,
  `EntryID` INT NOT NULL AUTO_INCREMENT,
  `ExpenseFrequency` VARCHAR(255),
  `ExpenseWeekDay` VARCHAR(255),
  `LastPostingUpdate` DATE,
  `LoadNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `NextPostingDate` DATE,
  `StartDate` DATE,
  `TruckNumber` VARCHAR(255),
  `dExpenseAmount` DECIMAL(12,2),
  `dExpenseAmountRefundable` DECIMAL(12,2),
  `dExpenseDate` DATE,
  `dExpenseFor` VARCHAR(255),
  `dExpenseLocation` VARCHAR(255),
  `dSelectExpenseType` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  `submittedDateTime` DATETIME,
  `dOther1` VARCHAR(255),
  PRIMARY KEY (`EntryID`)
);

CREATE TABLE `tblRegCodes` (
  `AccountNumber` VARCHAR(255),
  `BillingAccountNumber` VARCHAR(255),
  `BillingEmail` VARCHAR(255),
  `MC` VARCHAR(255),
  `RegCode` VARCHAR(255)
);

CREATE TABLE `tblRegEx` (
  `RegExID` INT NOT NULL AUTO_INCREMENT,
  `RegExTitle` VARCHAR(255),
  `RegExValue` TEXT,
  PRIMARY KEY (`RegExID`)
);

CREATE TABLE `tblSMS_ControlledSubstancesAlcoholBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight` VARCHAR(255)
);

CREATE TABLE `tblSMS_DriverFitnessBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight2` VARCHAR(255)
);

CREATE TABLE `tblSMS_HazardousMaterialsComplianceBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight2` VARCHAR(255)
);

CREATE TABLE `tblSMS_HoursOfServiceComplianceBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight2` VARCHAR(255)
);

CREATE TABLE `tblSMS_UnsafeDrivingBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight` VARCHAR(255)
);

CREATE TABLE `tblSMS_VehicleMaintenanceBASIC` (
  `Section` VARCHAR(255),
  `Violation_Description_Shown_On_Examination_Report` VARCHAR(255),
  `Violation_Group_Description` TEXT,
  `Violation_Severity_Weight2` VARCHAR(255)
);

CREATE TABLE `tblSpreadsheetKnownFields` (
  `SpreadsheetKnownFieldsID` INT UNSIGNED NOT NULL AUTO_INCREMENT,
  `Template` VARCHAR(255),
  `TemplateField` VARCHAR(255),
  `SourceField` VARCHAR(255),
  `Dept` VARCHAR(100),
  `submissionTime` DATETIME,
  `SystemTime` DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`SpreadsheetKnownFieldsID`)
);

CREATE TABLE `tblStaff` (
  `DateOfBirth` DATE,
  `EIN` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SSN` VARCHAR(255),
  `StaffID` INT NOT NULL AUTO_INCREMENT,
  `cellPhoneProvider` VARCHAR(255),
  `sAddress` VARCHAR(255),
  `sAddressSingleLine` VARCHAR(255),
  `sCity` VARCHAR(255),
  `sEmailAddress` VARCHAR(255),
  `sEndDate` DATE,
  `sFirstName` VARCHAR(255),
  `sLastName` VARCHAR(255),
  `sPhone` VARCHAR(255),
  `sPhone2` VARCHAR(255),
  `sStaffHourlyRate` DECIMAL(12,2),
  `sStaffNumber` VARCHAR(255),
  `sStaffOther1` VARCHAR(255),
  `sStaffOther2` VARCHAR(255),
  `sStaffOther3` VARCHAR(255),
  `sStaffOther4` VARCHAR(255),
  `sStaffOther5` VARCHAR(255),
  `sStaffPayPercent` DOUBLE,
  `sStaffPayPlan` VARCHAR(255),
  `sStaffSalary` DECIMAL(12,2),
  `sStaffWorkEmail` VARCHAR(255),
  `sStartDate` DATE,
  `sState` VARCHAR(255),
  `sZip` VARCHAR(255),
  `unik_Field_Added` VARCHAR(255),
  `EndDateEnteredOn` TEXT,
  PRIMARY KEY (`StaffID`),
  UNIQUE KEY (`unik_Field_Added`)
);

CREATE TABLE `tblstatesandprovinces` (
  `abbreviation` VARCHAR(255),
  `country` VARCHAR(255),
  `name` VARCHAR(255)
);

CREATE TABLE `tblStops` (
  `LatLon` VARCHAR(255),
  `Load_Number` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Stop_Address` VARCHAR(255),
  `Stop_Date` DATE,
  `Stop_DateTime` DATETIME,
  `Stop_Number` VARCHAR(255),
  `Stop_Time` VARCHAR(255),
  `StopsID` INT NOT NULL AUTO_INCREMENT,
  `Time_Zone` VARCHAR(255),
  PRIMARY KEY (`StopsID`)
);

CREATE TABLE `tblSubscriptionIDHolder` (
  `AccountNumber` VARCHAR(255),
  `CardOrCheck` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SubscriptionAmount` DECIMAL(12,2),
  `SubscriptionDate` DATE,
  `SubscriptionError` VARCHAR(255),
  `SubscriptionID` VARCHAR(255),
  `SubscriptionIDHolderID` INT NOT NULL AUTO_INCREMENT,
  `SubscriptionSubmittedBy` VARCHAR(255),
  PRIMARY KEY (`SubscriptionIDHolderID`)
);

CREATE TABLE `tblSubscriptionsPaid` (
  `AccountNumber` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `PmtAmount` DECIMAL(12,2),
  `PmtDate` DATE,
  `PmtMethod` VARCHAR(255),
  `PmtReference` VARCHAR(255),
  `SubscriptionsPaidID` INT NOT NULL AUTO_INCREMENT,
  `submittedDateTime` DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`SubscriptionsPaidID`)
);

CREATE TABLE `tblTestDocs` (
  `DocKey` VARCHAR(255),
  `Doc_Date` DATE,
  `Doc_Dept` VARCHAR(255),
  `Doc_Expiry_Date` DATE,
  `Doc_ID` INT NOT NULL AUTO_INCREMENT,
  `Doc_Key` VARCHAR(255),
  `Doc_MC` VARCHAR(255),
  `Doc_Name` VARCHAR(255),
  `Doc_Size` VARCHAR(255),
  `Doc_Title` VARCHAR(255),
  `LoadInvoiceNumber` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `Other1` VARCHAR(255),
  `Other2` VARCHAR(255),
  `Other3` VARCHAR(255),
  `OtherIDNumber` VARCHAR(255),
  `System_Time` DATETIME,
  `dateSubmitted` DATETIME,
  `submittedBy` VARCHAR(255),
  `Doc_BLOB` LONGBLOB,
  `Doc_Url` VARCHAR(255),
  PRIMARY KEY (`Doc_ID`),
  UNIQUE KEY (`DocKey`)
);

CREATE TABLE `tblTestDocs3` (
  `Doc_MC` VARCHAR(255),
  `LoadNumber` VARCHAR(255),
  `DocKey` VARCHAR(255),
  `Doc_Date` DATE,
  `Doc_Dept` VARCHAR(255),
  `Doc_Expiry_Date` DATE,
  `Doc_ID` INT NOT NULL AUTO_INCREMENT,
  `Doc_Key` VARCHAR(255),
  `Doc_Name` VARCHAR(255),
  `Doc_Size` VARCHAR(255),
  `Doc_Title` VARCHAR(255),
  `LoadInvoiceNumber` VARCHAR(255),
  `Other1` VARCHAR(255),
  `Other2` VARCHAR(255),
  `Other3` VARCHAR(255),
  `OtherIDNumber` VARCHAR(255),
  `System_Time` DATETIME,
  `dateSubmitted` DATETIME,
  `submittedBy` VARCHAR(255),
  `Doc_BLOB` LONGBLOB,
  `Doc_Url` VARCHAR(255),
  PRIMARY KEY (`Doc_ID`)
);

CREATE TABLE `tblThisCo` (
  `CoAddress` TEXT,
  `CoAddress2` TEXT,
  `CoCity` TEXT,
  `CoCity2` TEXT,
  `CoContactEmail` TEXT,
  `CoContactName` TEXT,
  `CoContactPhone` TEXT,
  `CoContactTitle` TEXT,
  `CoDBA_Name` TEXT,
  `CoDOT` TEXT,
  `CoEIN` TEXT,
  `CoEmail` TEXT,
  `CoEmail2` TEXT,
  `CoEmail_POD` TEXT,
  `CoFactorRate` DOUBLE,
  `CoFax` TEXT,
  `CoIFTA_Jurisdiction` TEXT,
  `CoIRP` TEXT,
  `CoKentuckyNumber` TEXT,
  `CoName` TEXT,
  `CoNewMexicoNumber` TEXT,
  `CoNewYorkNumber` TEXT,
  `CoNumber` TEXT,
  `CoOregonNumber` TEXT,
  `CoState` TEXT,
  `CoState2` TEXT,
  `CoStateEIN` TEXT,
  `CoTelephone` TEXT,
  `CoTelephone2` TEXT,
  `CoWebsite` TEXT,
  `CoZip` TEXT,
  `CoZip2` TEXT,
  `ColorChoice` TEXT,
  `CompanyID` INT NOT NULL AUTO_INCREMENT,
  `Company_Logo` TEXT,
  `IFTA_Number` TEXT,
  `IFTA_Tax_Payer_Number` TEXT,
  `InvoiceNickName` TEXT,
  `MC_Number` TEXT,
  `NumberOfDrivers` TEXT,
  `NumberOfTrucks` TEXT,
  `PromoCode` TEXT,
  `factorBeforeSettle` TEXT,
  `invoiceBeforeSettle` TEXT,
  `submittedDateTime` DATETIME,
  `thisCo1` TEXT,
  `thisCo2` TEXT,
  `thisCo3` TEXT,
  `thisCo4` TEXT,
  `thisCo5` TEXT,
  `webDriverAppFormWebKey` TEXT,
  PRIMARY KEY (`CompanyID`)
);

CREATE TABLE `tblThisCoEmail` (
  `MC_Number` VARCHAR(255),
  `email` VARCHAR(255),
  `ThisCoEmailID` INT NOT NULL AUTO_INCREMENT,
  `emailDomain` VARCHAR(255),
  `emailCredentials` TEXT,
  `emailIncomingSMTP` VARCHAR(255),
  `emailOutgoingSMTP` VARCHAR(255),
  `emailIncomingPort` VARCHAR(255),
  `emailOutgoingPort` VARCHAR(255),
  `emailDept` VARCHAR(255),
  `submittedBy` VARCHAR(255),
  PRIMARY KEY (`ThisCoEmailID`)
);

CREATE TABLE `tblTimeClock` (
  `ClockDateTime` DATETIME,
  `ClockInOut` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `StaffID` VARCHAR(255),
  `TimeClockID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`TimeClockID`)
);

CREATE TABLE `tblTimeZones` (
  `Address` VARCHAR(255),
  `TimeZone` VARCHAR(255),
  `TimeZoneID` INT NOT NULL AUTO_INCREMENT,
  `TimeZoneKey` VARCHAR(255),
  PRIMARY KEY (`TimeZoneID`),
  UNIQUE KEY (`TimeZoneKey`)
);

CREATE TABLE `tblTrailers` (
  `OwnerID` VARCHAR(255),
  `TrailCode` VARCHAR(255),
  `TrailEndDate` DATE,
  `TrailInspectionDate` DATE,
  `TrailInspectionStateDate` DATE,
  `TrailInsuredLiabilityThru` DATE,
  `TrailInsuredThru` DATE,
  `TrailKey` VARCHAR(255),
  `TrailMC` VARCHAR(255),
  `TrailMake` VARCHAR(255),
  `TrailModel` VARCHAR(255),
  `TrailNumber` VARCHAR(255),
  `TrailRegExpDate` DATE,
  `TrailRegNumber` VARCHAR(255),
  `TrailServiceIntervals` VARCHAR(255),
  `TrailStartDate` DATE,
  `TrailStateReg` VARCHAR(255),
  `TrailTireCount` VARCHAR(255),
  `TrailTireSize` VARCHAR(255),
  `TrailType` VARCHAR(255),
  `TrailVIN` VARCHAR(255),
  `TrailYear` VARCHAR(255),
  `TrailerID` INT NOT NULL AUTO_INCREMENT,
  `EndDateEnteredOn` TEXT,
  `MonthsActive` TEXT,
  PRIMARY KEY (`TrailerID`),
  UNIQUE KEY (`TrailKey`)
);

CREATE TABLE `tblTruckMaintenance` (
  `Amount_Paid` DECIMAL(12,2),
  `Date` DATE,
  `Dept` VARCHAR(255),
  `Document` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `Truck_Number` VARCHAR(255),
  `submissionDate` DATE,
  `MaintenanceID` INT NOT NULL AUTO_INCREMENT,
  `Odometer` DOUBLE,
  `Type_of_Service` VARCHAR(255),
  `Maintenance_Description` TEXT,
  `Service_Center` VARCHAR(255),
  `City_State` VARCHAR(255),
  `Next_Service_Date` DATE,
  `submittedBy` VARCHAR(255),
  `ChartOfAccNumber` VARCHAR(255),
  PRIMARY KEY (`MaintenanceID`)
);

CREATE TABLE `tblTrucks` (
  `ELD_ID` VARCHAR(255),
  `ELD_Provider` VARCHAR(255),
  `ELD_TruckID_Number` VARCHAR(255),
  `MonthsActive` TEXT,
  `OwnerID` VARCHAR(255),
  `OwnerID2` VARCHAR(255),
  `TrEndDate` DATE,
  `TrExpDate` DATE,
  `TrInspectionDate` DATE,
  `TrInspectionStateDate` DATE,
  `TrInsuredLiabilityThru` DATE,
  `TrInsuredThru` DATE,
  `TrKey` VARCHAR(255),
  `TrMC` VARCHAR(255),
  `TrMake` VARCHAR(255),
  `TrModel` VARCHAR(255),
  `TrNumber` VARCHAR(255),
  `TrRegistration` VARCHAR(255),
  `TrServiceIntervals` VARCHAR(255),
  `TrStartDate` DATE,
  `TrStateReg` VARCHAR(255),
  `TrTireCount` VARCHAR(255),
  `TrTireSize` VARCHAR(255),
  `TrVIN` VARCHAR(255),
  `TrYear` VARCHAR(255),
  `TruckCode` VARCHAR(255),
  `TruckID` INT NOT NULL AUTO_INCREMENT,
  `YearVer` VARCHAR(255),
  `EndDateEnteredOn` TEXT,
  PRIMARY KEY (`TruckID`),
  UNIQUE KEY (`TrKey`)
);

CREATE TABLE `tblYTD` (
  `Category` VARCHAR(255),
  `Dept` VARCHAR(255),
  `MC_Number` VARCHAR(255),
  `SettleDocName` VARCHAR(255),
  `StaffID` VARCHAR(255),
  `YTDAmount` DECIMAL(12,2),
  `YTDID` INT NOT NULL AUTO_INCREMENT,
  `YTDNetPayable` DECIMAL(12,2),
  `dateAdjusted` DATETIME,
  PRIMARY KEY (`YTDID`)
);

CREATE TABLE `tblZipCodeAndCities` (
  `City` VARCHAR(255),
  `Phone_Area_Code` VARCHAR(255),
  `State` VARCHAR(255),
  `State_Full` VARCHAR(255),
  `Zip_Code` VARCHAR(255),
  `Zip_County` VARCHAR(255),
  `Zip_Type` VARCHAR(255)
);

CREATE VIEW `viewLoadDuplicates` AS
  SELECT LoadThisCo, CONCAT_WS('|',Stop1,Stop2,LoadAmount,LoadDate,LoadDriver1) AS LoadData FROM tblLoads1
  WHERE Cancelled IS NULL AND is_duplicate IS NULL
  GROUP BY LoadThisCo, LoadData HAVING COUNT(*) > 1;

INSERT INTO `tblstatesandprovinces` (name,abbreviation,country) VALUES
('Alabama','AL','US'),
('Alaska','AK','US'),
('Arizona','AZ','US'),
('Arkansas','AR','US'),
('California','CA','US'),
('Colorado','CO','US'),
('Connecticut','CT','US'),
('Delaware','DE','US'),
('District of Columbia','DC','US'),
('Florida','FL','US'),
('Georgia','GA','US'),
('Hawaii','HI','US'),
('Idaho','ID','US'),
('Illinois','IL','US'),
('Indiana','IN','US'),
('Iowa','IA','US'),
('Kansas','KS','US'),
('Kentucky','KY','US'),
('Louisiana','LA','US'),
('Maine','ME','US'),
('Maryland','MD','US'),
('Massachusetts','MA','US'),
('Michigan','MI','US'),
('Minnesota','MN','US'),
('Mississippi','MS','US'),
('Missouri','MO','US'),
('Montana','MT','US'),
('Nebraska','NE','US'),
('Nevada','NV','US'),
('New Hampshire','NH','US'),
('New Jersey','NJ','US'),
('New Mexico','NM','US'),
('New York','NY','US'),
('North Carolina','NC','US'),
('North Dakota','ND','US'),
('Ohio','OH','US'),
('Oklahoma','OK','US'),
('Oregon','OR','US'),
('Pennsylvania','PA','US'),
('Rhode Island','RI','US'),
('South Carolina','SC','US'),
('South Dakota','SD','US'),
('Tennessee','TN','US'),
('Texas','TX','US'),
('Utah','UT','US'),
('Vermont','VT','US'),
('Virginia','VA','US'),
('Washington','WA','US'),
('West Virginia','WV','US'),
('Wisconsin','WI','US'),
('Wyoming','WY','US'),
('Alberta','AB','CA'),
('British Columbia','BC','CA'),
('Manitoba','MB','CA'),
('New Brunswick','NB','CA'),
('Newfoundland and Labrador','NL','CA'),
('Northwest Territories','NT','CA'),
('Nova Scotia','NS','CA'),
('Nunavut','NU','CA'),
('Ontario','ON','CA'),
('Prince Edward Island','PE','CA'),
('Quebec','QC','CA'),
('Saskatchewan','SK','CA'),
('Yukon','YT','CA');

INSERT INTO `tblPayrollTaxExemptions` (TaxYear,Authority,PayrollPeriod,ExemptionAmount) VALUES
('2019','Federal','Weekly',80.80),
('2019','Federal','BiWeekly',161.50),
('2019','Federal','Monthly',350.00);

INSERT INTO `tblPayrollTaxTables` (TaxYear,Authority,PayrollPeriod,MaritalStatus,`Over`,Cumulative,`Percent`,ExcessOver) VALUES
('2019','Federal','Weekly','Single',0,0,0.00,0),
('2019','Federal','Weekly','Single',73,0,0.10,73),
('2019','Federal','Weekly','Single',260,18.70,0.12,260),
('2019','Federal','Weekly','Single',832,87.34,0.22,832),
('2019','Federal','Weekly','Single',1692,276.54,0.24,1692),
('2019','Federal','Weekly','Single',3164,629.82,0.32,3164),
('2019','Federal','Weekly','Single',3998,896.70,0.35,3998),
('2019','Federal','Weekly','Single',9887,2957.85,0.37,9887),
('2019','Federal','Weekly','Married',0,0,0.00,0),
('2019','Federal','Weekly','Married',227,0,0.10,227),
('2019','Federal','Weekly','Married',600,37.30,0.12,600),
('2019','Federal','Weekly','Married',1745,174.70,0.22,1745),
('2019','Federal','Weekly','Married',3465,553.10,0.24,3465),
('2019','Federal','Weekly','Married',6409,1259.66,0.32,6409),
('2019','Federal','Weekly','Married',8077,1793.42,0.35,8077),
('2019','Federal','Weekly','Married',12003,3167.52,0.37,12003),
('2019','Federal','BiWeekly','Single',0,0,0.00,0),
('2019','Federal','BiWeekly','Single',146,0,0.10,146),
('2019','Federal','BiWeekly','Single',519,37.30,0.12,519),
('2019','Federal','BiWeekly','Single',1664,174.70,0.22,1664),
('2019','Federal','BiWeekly','Single',3385,553.32,0.24,3385),
('2019','Federal','BiWeekly','Single',6328,1259.64,0.32,6328),
('2019','Federal','BiWeekly','Single',7996,1793.40,0.35,7996),
('2019','Federal','BiWeekly','Single',19773,5915.35,0.37,19773),
('2019','Federal','BiWeekly','Married',0,0,0.00,0),
('2019','Federal','BiWeekly','Married',454,0,0.10,454),
('2019','Federal','BiWeekly','Married',1200,74.60,0.12,1200),
('2019','Federal','BiWeekly','Married',3490,349.40,0.22,3490),
('2019','Federal','BiWeekly','Married',6931,1106.42,0.24,6931),
('2019','Federal','BiWeekly','Married',12817,2519.06,0.32,12817),
('2019','Federal','BiWeekly','Married',16154,3586.90,0.35,16154),
('2019','Federal','BiWeekly','Married',24006,6335.10,0.37,24006),
('2019','Federal','Monthly','Single',0,0,0.00,0),
('2019','Federal','Monthly','Single',317,0,0.10,317),
('2019','Federal','Monthly','Single',1125,80.80,0.12,1125),
('2019','Federal','Monthly','Single',3604,378.28,0.22,3604),
('2019','Federal','Monthly','Single',7331,1198.22,0.24,7331),
('2019','Federal','Monthly','Single',13710,2729.18,0.32,13710),
('2019','Federal','Monthly','Single',17325,3885.98,0.35,17325),
('2019','Federal','Monthly','Single',42842,12816.93,0.37,42842),
('2019','Federal','Monthly','Married',0,0,0.00,0),
('2019','Federal','Monthly','Married',983,0,0.10,983),
('2019','Federal','Monthly','Married',2600,161.70,0.12,2600),
('2019','Federal','Monthly','Married',7563,757.26,0.22,7563),
('2019','Federal','Monthly','Married',15017,2397.14,0.24,15017),
('2019','Federal','Monthly','Married',27758,5454.98,0.32,27758),
('2019','Federal','Monthly','Married',34983,7766.98,0.35,34983),
('2019','Federal','Monthly','Married',52008,13725.73,0.37,52008);

INSERT INTO `tblListItems` (Category,ListItem,Description,Amount) VALUES
('ChartOfAccounts','420 - Truck Oil Change','EXPENSES',NULL),
('ChartOfAccounts','416 - Truck Insurance - Physical Damage','EXPENSES',NULL),
('ChartOfAccounts','407 - Truck Insurance - Liability','EXPENSES',NULL),
('ChartOfAccounts','305 - ELD Service','EXPENSES',NULL),
('ChartOfAccounts','410 - Truck Tolls','EXPENSES',NULL),
('ChartOfAccounts','401 - Truck Fuel','EXPENSES',NULL),
('ChartOfAccounts','501 - Trailer Fuel','EXPENSES',NULL),
('ChartOfAccounts','413 - Truck Parking','EXPENSES',NULL),
('ChartOfAccounts','311 - Cash Advances','EXPENSES',NULL),
('ChartOfAccounts','509 - Trailer Rental','EXPENSES',NULL),
('ChartOfAccounts','300 - Driver Pay',NULL,NULL),
('TimeZones','EST',NULL,-5),
('TimeZones','EDT',NULL,-4),
('TimeZones','CST',NULL,-6),
('TimeZones','CDT',NULL,-5),
('TimeZones','MST',NULL,-7),
('TimeZones','MDT',NULL,-6),
('TimeZones','PST',NULL,-8),
('TimeZones','PDT',NULL,-7),
('DriverDocs','Other',NULL,NULL),
('TruckDocs','Other',NULL,NULL),
('TrailerDocs','Other',NULL,NULL);

INSERT INTO `tblCellProviders` (cellCompany,cellDomain) VALUES
('Verizon','number@vtext.com'),
('AT&T','number@txt.att.net'),
('T-Mobile','number@tmomail.net');
