-- PELVIVEL for PostgreSQL: TARIC calculation results (WS_ITE_CALCXML_*) and spBrisiTabeliITE, which clears them for one invoice

CREATE TABLE dbo.WS_ITE_CALCXML_QNF (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    KorLiceRBR integer, transaction_Id varchar, transaction_val varchar, language_Id varchar, language varchar,
    currency_Id varchar, currency varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    KorLiceRBR integer, itmID integer, itmIsExport varchar, gds_nbr varchar, gds_descr varchar,
    gds_ind integer, geo_area_id varchar, geo_area_descr varchar, OriginDelivery_id varchar,
    OriginDelivery_descr varchar, fullAmountDuties double precision
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_ALRT (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    alrt_id integer, alrt_level integer, alrt_code integer, alrt_text varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_MEA (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    mea_id integer, mea_dispId integer, mea_mtSerie varchar, mea_isSecurity varchar, mea_code varchar,
    mea_shortDesc varchar, mea_hidden varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_MEA_FNT (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    mea_id integer, fntCode varchar, fntDesc varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_MEA_TAX (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    mea_id integer, tax_id integer, tax_nr integer, tax_base double precision, tax_rate double precision,
    tax_amount double precision, fee_code varchar, baseSigle varchar, rateSigle varchar,
    display_rate double precision, display_base double precision, display_amount double precision
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_missCerts (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    missCertNo integer, missCert varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_missErrCerts (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    missErrCertNo integer, missCert varchar
);

CREATE TABLE dbo.WS_ITE_CALCXML_SAD_ITM_unnCerts (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, NaiRB integer,
    unnCerNo integer, unnCer varchar
);

CREATE FUNCTION dbo.spBrisiTabeliITE(
    KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL,
    FakturaRB integer DEFAULT NULL, Godina integer DEFAULT NULL
) RETURNS void LANGUAGE plpgsql AS $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['WS_ITE_CALCXML_QNF', 'WS_ITE_CALCXML_SAD_ITM', 'WS_ITE_CALCXML_SAD_ITM_ALRT',
        'WS_ITE_CALCXML_SAD_ITM_MEA', 'WS_ITE_CALCXML_SAD_ITM_MEA_FNT', 'WS_ITE_CALCXML_SAD_ITM_MEA_TAX',
        'WS_ITE_CALCXML_SAD_ITM_missCerts', 'WS_ITE_CALCXML_SAD_ITM_missErrCerts', 'WS_ITE_CALCXML_SAD_ITM_unnCerts'] LOOP
        EXECUTE 'DELETE FROM dbo.' || t || ' WHERE KorLokID = $1 AND KorRBR = $2 AND KorLokRBR = $3 AND FakturaRB = $4'
            || ' AND extract(year FROM DatPresm) = $5'
            USING KorLokID, KorRBR, KorLokRBR, FakturaRB, Godina;
    END LOOP;
END;
$$;
