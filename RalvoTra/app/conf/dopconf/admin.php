<?php
// Управление игрой с телефона: команда пишется в command.data, программа выполняет её
// и пишет ответ "время###результат" в response.data. Пароль подставляет программа.
require 'include.php';
session_start();
$password = '{PASSWORD}';
if (isset($_POST['password'])) $_SESSION['ok'] = ($_POST['password'] === $password);
page_head('Управление игрой', 0);
if (empty($_SESSION['ok'])) {
    echo '<form method="post"><input type="password" name="password"> <input type="submit" value="Войти"></form>';
    page_foot();
    exit;
}
$names = array('0' => 'Перезагрузка всех консолей', '1' => 'Запрос состояния наборов секторов',
    '2' => 'Запуск игры', '3' => 'Старт/стоп игры', '4' => 'Прочитать конфигурацию консоли (номер)',
    '5' => 'Записать конфигурацию (номер|Поле:значение,...|команда)');
if (isset($_POST['idcommand'])) {
    $cmd = array('idcommand' => $_POST['idcommand'], 'values' => isset($_POST['values']) ? $_POST['values'] : '',
        'timecommand' => (string)round(microtime(true) * 1000));
    file_put_contents(__DIR__ . '/command.data', json_encode($cmd, JSON_UNESCAPED_UNICODE));
    echo '<p>Команда отправлена: ' . htmlspecialchars($names[$cmd['idcommand']]) . ' (' . $cmd['timecommand'] . ')</p>';
}
echo '<form method="post"><select name="idcommand">';
foreach ($names as $k => $v) echo '<option value="' . $k . '">' . htmlspecialchars($v) . '</option>';
echo '</select> <input name="values"> <input type="submit" value="Выполнить"></form>';
$resp = explode('###', read_data('response.data'));
echo '<p>Последний ответ: ' . (count($resp) == 2 ? htmlspecialchars($resp[0]) . ' - ' . ($resp[1] === '1' ? 'выполнено' : 'не выполнено') : 'нет') . '</p>';
echo '<p>Игра: ' . (read_data('isstartgame.data') === '1' ? 'идёт' : 'остановлена') . '</p>';
$ccd = read_data('ccd.data');
if ($ccd !== '') echo '<p>Конфигурация: ' . htmlspecialchars($ccd) . '</p>';
echo '<p><a href="index.php">Статистика</a></p>';
page_foot();
