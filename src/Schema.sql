CREATE TABLE IF NOT EXISTS ClipadConfiguration (
    IsEnabled INTEGER NOT NULL,
    Interval INTEGER NOT NULL,
    UserId TEXT NOT NULL,
    MainCategoryId TEXT NOT NULL,
    SecondaryCategoryId TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS ClipadContact (
    Id TEXT PRIMARY KEY,
    ClientStatus TEXT,
    ClientName TEXT,
    ClientAdd1 TEXT,
    ClientAdd2 TEXT,
    ClientAdd3 TEXT,
    ClientCityState TEXT,
    ClientZipCode TEXT,
    ClientAttention TEXT,
    ClientSalutation TEXT,
    ClientEmail TEXT,
    ClientEmail2 TEXT,
    ClientEmail3 TEXT,
    ClientBusPhone1 TEXT,
    ClientBusPhone2 TEXT,
    ClientFax TEXT,
    ClientResPhone TEXT,
    LastUpdate TEXT
);

CREATE TABLE IF NOT EXISTS ClipadProject (
    Id TEXT PRIMARY KEY,
    ProjectId TEXT,
    ClientId TEXT,
    Boro TEXT,
    Block TEXT,
    Lot TEXT,
    HighLot TEXT,
    Active TEXT,
    Applicant TEXT,
    StreetNumber TEXT,
    Street TEXT,
    ZipCode TEXT,
    TaxClass TEXT,
    BldgClass TEXT,
    FileNo TEXT,
    LastUpdate TEXT,
    Archived INTEGER NOT NULL
);
