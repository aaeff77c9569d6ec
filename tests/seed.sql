insert into "tBaseDepartment" values ('D1', '研发部');
insert into "tBaseDepartmentSub" values ('S1', '软件组', 'D1');
insert into "tBaseEmployee" values ('E1', '张三', 'S1'), ('E2', '李四', 'S1');
insert into "tBaseOperator" values ('O1', '张三', '123', true), ('O2', '李四', '123', true), ('O3', '王五', '123', false);
insert into "tWorkOrder" values ('W1', 'WO-1'), ('W2', 'WO-2'), ('W3', 'WO-3');
insert into "tWorkOrderDetail" values ('WD1', 'W1', 'E1'), ('WD2', 'W2', 'E2'), ('WD3', 'W3', 'E1'), ('WD4', 'W3', 'E2');
-- 张三: one log a day, 2026-01-01 .. 2026-01-12 at 09:00; L12 has no detail, L1 has two
insert into "tWorkLog" select 'L' || i, timestamp '2026-01-01 09:00' + (i - 1) * interval '1 day', 'E1', '张三', 'D1', '研发部', 'S1', '软件组', 'O1', '张三' from generate_series(1, 12) i;
insert into "tWorkLog" values ('L13', '2026-01-02 09:00', 'E2', '李四', 'D1', '研发部', 'S1', '软件组', 'O2', '李四');
insert into "tWorkLogDetail" select 'LD' || i, 'L' || i, 'W1', 'WO-1', 8, false, false, 'log ' || i from generate_series(1, 11) i;
insert into "tWorkLogDetail" values ('LD1b', 'L1', 'W3', 'WO-3', 2.5, true, true, 'extra'), ('LD13', 'L13', 'W2', 'WO-2', 8, false, false, 'other');
