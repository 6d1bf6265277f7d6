-- H2102MT: masters, daily sales and customers, business days, print sequence
create table tenpo_mst (tenpo integer primary key, tenpo_nm text not null);
create table dbnri_mst (dbnri integer primary key, dbnri_nm text not null);
create table bunri_mst (bunri integer primary key, dbnri integer not null references dbnri_mst, bunri_nm text not null);
create table bumon_mst (bumon integer primary key, bunri integer not null references bunri_mst, bumon_nm text not null,
  noprint boolean not null default false);
create table uriage (tenpo integer not null, bumon integer not null, ymd date not null, kosu integer not null,
  kingaku integer not null, nebik integer not null, arari integer not null, yosan_urkei integer not null,
  yosan_sori integer not null, primary key (tenpo, bumon, ymd));
-- 9999 in bumon, bunri or shohin: all
create table kyaku (tenpo integer not null, bumon integer not null, bunri integer not null, shohin integer not null,
  ymd date not null, kyaku integer not null, primary key (tenpo, bumon, bunri, shohin, ymd));
create table eigyobi (kaisya integer not null, tenpo integer not null, ymd date not null, tenki_nm text not null,
  primary key (kaisya, tenpo, ymd));
create sequence print_seq minvalue 1 maxvalue 999 cycle;
