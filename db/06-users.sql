-- PELVIVEL for PostgreSQL: signing certificates and users (fields of stpGetCertificatesResult, stpGetUsersResult) with their procedures

CREATE TABLE dbo.Certificates (
    ID integer, KorRBR integer, SerialNumber varchar, Thumbprint varchar, Subject varchar, Issuer varchar,
    EffectiveDate timestamp, ExpirationDate timestamp, IsActive boolean,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.Users (
    ID integer, KorLokID integer, KorRBR integer, KorLokRBR integer, KorLiceRBR integer, UserName varchar,
    CertSerialNumber varchar, IsActive boolean,
    PRIMARY KEY (ID)
);

CREATE FUNCTION dbo.spInsUpdCertificates(
    ID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, SerialNumber varchar DEFAULT NULL,
    Thumbprint varchar DEFAULT NULL, Subject varchar DEFAULT NULL, Issuer varchar DEFAULT NULL,
    EffectiveDate timestamp DEFAULT NULL, ExpirationDate timestamp DEFAULT NULL, IsActive boolean DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.Certificates t WHERE t.ID = spInsUpdCertificates.ID;
INSERT INTO dbo.Certificates VALUES (
    ID, KorRBR, SerialNumber, Thumbprint, Subject, Issuer, EffectiveDate, ExpirationDate, IsActive
);
$$;

CREATE FUNCTION dbo.spInsUpdUsers(
    ID integer DEFAULT NULL, KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL,
    KorLokRBR integer DEFAULT NULL, KorLiceRBR integer DEFAULT NULL, UserName varchar DEFAULT NULL,
    CertSerialNumber varchar DEFAULT NULL, IsActive boolean DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.Users t WHERE t.ID = spInsUpdUsers.ID;
INSERT INTO dbo.Users VALUES (
    ID, KorLokID, KorRBR, KorLokRBR, KorLiceRBR, UserName, CertSerialNumber, IsActive
);
$$;

CREATE FUNCTION dbo.spSubmitCertificates(
    KorRBR integer DEFAULT NULL
) RETURNS SETOF dbo.Certificates LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.Certificates t
WHERE t.KorRBR = coalesce(spSubmitCertificates.KorRBR, t.KorRBR);
$$;

CREATE FUNCTION dbo.spSubmitUsers(
    KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL,
    KorLiceRBR integer DEFAULT NULL
) RETURNS SETOF dbo.Users LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.Users t
WHERE t.KorLokID = coalesce(spSubmitUsers.KorLokID, t.KorLokID)
  AND t.KorRBR = coalesce(spSubmitUsers.KorRBR, t.KorRBR)
  AND t.KorLokRBR = coalesce(spSubmitUsers.KorLokRBR, t.KorLokRBR)
  AND t.KorLiceRBR = coalesce(spSubmitUsers.KorLiceRBR, t.KorLiceRBR);
$$;
