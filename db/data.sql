-- Sample: 2026-12-01..03 and the same days of 2025 (half the figures, no budget)
insert into tenpo_mst values (1, '本店'), (2, '駅前店');
insert into dbnri_mst values (1, '食品'), (2, '日用品');
insert into bunri_mst values (11, 1, '生鮮'), (12, 1, '加工食品'), (21, 2, '雑貨');
insert into bumon_mst values (101, 11, '青果', false), (102, 11, '鮮魚', false), (121, 12, '菓子', false),
  (122, 12, '酒類', true), (211, 21, '日用雑貨', false);
insert into uriage
select s.tenpo, s.bumon, d::date, s.kosu, s.kingaku, s.nebik, s.arari, s.kingaku + 1000, s.arari + 100
from (values (1, 101, 10, 3000, 100, 900), (1, 102, 6, 2500, 0, 600), (1, 121, 20, 2000, 40, 600), (1, 122, 8, 800, 0, 200),
  (1, 211, 4, 1200, 0, 480), (2, 101, 6, 1800, 0, 540), (2, 211, 2, 600, 0, 240)) s (tenpo, bumon, kosu, kingaku, nebik, arari),
  generate_series(date '2026-12-01', date '2026-12-03', interval '1 day') d;
-- department 211 is new at store 2: no previous year
insert into uriage select tenpo, bumon, (ymd - interval '1 year')::date, kosu / 2, kingaku / 2, nebik, arari / 2, 0, 0 from uriage
  where not (tenpo = 2 and bumon = 211);
-- customers of store 1 only: the store, departments 101 and 121, category 11
insert into kyaku
select 1, k.bumon, k.bunri, 9999, d::date, k.kyaku
from (values (9999, 9999, 30), (101, 9999, 8), (121, 9999, 12), (9999, 11, 14)) k (bumon, bunri, kyaku),
  generate_series(date '2026-12-01', date '2026-12-03', interval '1 day') d;
insert into kyaku select tenpo, bumon, bunri, shohin, (ymd - interval '1 year')::date, kyaku / 2 from kyaku;
insert into eigyobi values (1, 1, '2026-12-01', '晴');
