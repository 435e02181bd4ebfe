-- Stand-in for the program that files check requests and opens SyneVan: what it would have stored,
-- the employee who logs in (UserName elretra) and one spell-check request with its text. Loaded
-- afresh, after stubs/setup.sh, with: mariadb ElreTra < stubs/sample.sql
DELETE FROM SpellCheckText WHERE SpellCheckId = '5a1d2c3b-0000-4000-8000-000000000456';
DELETE FROM SpellCheck WHERE SpellCheckId = '5a1d2c3b-0000-4000-8000-000000000456';
DELETE FROM Employee WHERE UserName = 'elretra';

INSERT INTO Employee (CompanyId, FirstName, LastName, UserName, AllowLogin, Administrator, SubContractor, ViewOnly, DeletedFlag, MobileUser, EmployeeStatus)
	VALUES (1, 'Elre', 'Tra', 'elretra', 'Y', 'N', 'N', 'N', 'N', 'N', 'A');

INSERT INTO SpellCheck (SpellCheckId, IntId, EntityName, FieldName, MaxLength, EditDescription, StartTs, UserName, Status, StatusTs, HighlightCount)
	VALUES ('5a1d2c3b-0000-4000-8000-000000000456', 456, 'WorkOrder', 'DispatchInstructions', 500,
		'Work Order 00456 Dispatch Instructions', NOW(), 'elretra', 'NEW', NOW(), 0);

INSERT INTO SpellCheckText (SpellCheckTextId, SpellCheckId, CheckText)
	VALUES ('5a1d2c3b-0000-4000-8000-000000000457', '5a1d2c3b-0000-4000-8000-000000000456',
		'Pleese check the furnace in the basment and recieve the new filter from the nieghbour before noon.');
